/*
 * Stand-in of Android.Views.LayoutInflater and InflateException (Mono.Android): reads the app's
 * layout XML by the constant's name in Resource.Layout and creates each view by its tag through
 * its (Context, IAttributeSet) constructor - a plain name is an Android.Widget/Android.Views type,
 * a dotted Java name the View type carrying that [Register("java/name")] (stand-ins, binding
 * libraries, the app) or the one TypeManager knows - then sets its id (@+id/x through
 * Resource.Id), text and hint (literal or @string/x), visibility and children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        readonly Context context;

        LayoutInflater(Context context) => this.context = context;

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public static LayoutInflater FromContext(Context context) => From(context);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Create(Host.LoadXml(resource).Root);
            if (root == null || !attachToRoot)
                return view;
            root.AddView(view);
            return root;
        }

        View Create(XElement e)
        {
            var tag = e.Name.LocalName;
            var attrs = new AttributeSet(e);
            var type = ViewType(tag) ?? throw new InflateException("Binary XML file line #" + ((IXmlLineInfo)e).LineNumber + ": Error inflating class " + tag);
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            View view;
            try
            {
                // Falls back to a (Context) constructor, while Android's inflater needs the
                // (Context, AttributeSet) one and throws InflateException without it.
                view = type.GetConstructor(all, null, new[] { typeof(Context), typeof(IAttributeSet) }, null) is ConstructorInfo c
                    ? (View)c.Invoke(new object[] { context, attrs })
                    : (View)type.GetConstructor(all, null, new[] { typeof(Context) }, null).Invoke(new object[] { context });
            }
            catch (TargetInvocationException ex)
            {
                throw new InflateException("Error inflating class " + tag + ": " + ex.InnerException?.Message);
            }
            view.Context ??= context;
            string Attr(string name) => attrs.GetAttributeValue(Host.AndroidNs.NamespaceName, name);
            if (Attr("id") is string id && id.IndexOf("id/") is var slash && slash > 0)
                view.Id = Host.ViewId(id.Substring(slash + 3));
            if (view is TextView tv)
            {
                tv.Text = Host.Value(Attr("text")) ?? tv.Text;
                tv.Hint = Host.Value(Attr("hint"));
            }
            view.Visibility = Attr("visibility") switch { "invisible" => ViewStates.Invisible, "gone" => ViewStates.Gone, _ => view.Visibility };
            foreach (var child in e.Elements())
                (view as ViewGroup ?? throw new InflateException(tag + " cannot hold child views")).AddView(Create(child));
            return view;
        }

        /// <summary>The managed view type of a layout tag; null when none is known.</summary>
        static Type ViewType(string tag)
        {
            lock (types)
            {
                if (types.TryGetValue(tag, out var type))
                    return type;
                var java = tag.Replace('.', '/');
                // A plain tag is looked up in Android.Widget and Android.Views only, while
                // Android's phone inflater also tries android.webkit and android.app.
                type = tag.IndexOf('.') < 0
                    ? new[] { "Android.Widget.", "Android.Views." }.Select(ns => typeof(View).Assembly.GetType(ns + tag)).FirstOrDefault(t => t != null)
                    : AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(Types)
                        .FirstOrDefault(t => typeof(View).IsAssignableFrom(t) && t.GetCustomAttribute<RegisterAttribute>(false)?.Name == java)
                        ?? Java.Interop.TypeManager.GetJavaToManagedType(java);
                if (type != null)
                    types[tag] = type;
                return type;
            }
        }

        static Type[] Types(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { return ex.Types.Where(t => t != null).ToArray(); }
        }

        /// <summary>The XML attributes of a layout element, as views read them.</summary>
        sealed class AttributeSet : Java.Lang.Object, IAttributeSet
        {
            readonly XAttribute[] attributes;

            public AttributeSet(XElement e) => attributes = e.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray();

            public int AttributeCount => attributes.Length;
            public string GetAttributeName(int index) => attributes[index].Name.LocalName;
            public string GetAttributeValue(int index) => attributes[index].Value;
            public string GetAttributeValue(string namespaceUri, string name) => attributes.FirstOrDefault(a => a.Name.LocalName == name && (namespaceUri == null || a.Name.NamespaceName == namespaceUri))?.Value;
        }
    }

    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message)
        {
        }
    }
}
