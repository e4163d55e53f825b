using System;
using Android.Support.V7.Widget;

namespace PelmeTia
{
    /// <summary>
    /// Raises LoadMoreEvent when the last item of the list comes into view, once: again when the
    /// list has changed (a page added, the progress row removed) or after scrolling away and back.
    /// </summary>
    public class OnScrollListener : RecyclerView.OnScrollListener
    {
        public event EventHandler LoadMoreEvent;

        private LinearLayoutManager layoutManager;
        private Android.App.Activity activity;
        private int raisedAtCount = -1;

        public OnScrollListener(LinearLayoutManager layoutManager, Android.App.Activity activity)
        {
            this.layoutManager = layoutManager;
            this.activity = activity;
        }

        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);

            int totalItemCount = layoutManager.ItemCount;
            int lastVisibleItem = layoutManager.FindLastVisibleItemPosition();

            if (totalItemCount > 0 && lastVisibleItem >= totalItemCount - 1)
            {
                if (raisedAtCount != totalItemCount)
                {
                    raisedAtCount = totalItemCount;
                    activity.RunOnUiThread(() => LoadMoreEvent?.Invoke(this, EventArgs.Empty));
                }
            }
            else
            {
                raisedAtCount = -1;
            }
        }
    }
}
