/*
 * Models a server reply that carries a success flag, a message and one heterogeneous list, whose
 * items each describe a card with heading texts, a task, an action and a view type.
 */
using System;
using System.Collections.Generic;

namespace PelmeTia
{
    public class HetroListObj
    {
        public bool success { get; set; }
        public string message { get; set; }
        public HetroList list { get; set; }
    }

    public class HetroList
    {
        public string _id { get; set; }
        public string name { get; set; }
        public DateTime createdAt { get; set; }
        public double length { get; set; }
        public List<ListItem> items { get; set; }
    } 


public class ListItem
    {
        public string _id { get; set; }
        public string heading { get; set; }
        public string subheading { get; set; }
        public string task_type { get; set; }
        public string task_key { get; set; }
        public string action { get; set; }
        public string action_id { get; set; }
        public string viewtype { get; set; }
        /// <summary>
        /// cardvisible is a plain bool, so it is false unless it is set.
        /// </summary>
        public bool cardvisible { get; set; }
    }
}
