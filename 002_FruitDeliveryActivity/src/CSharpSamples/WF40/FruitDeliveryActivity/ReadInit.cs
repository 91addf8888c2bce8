/*
 * Suspends the workflow on a bookmark named by BookMarkName; when the host resumes it, the resume
 * value becomes the activity's integer result.
 */
namespace FruitDeliveryActivity
{
    using System;
    using System.Activities;

    public sealed class ReadInit : NativeActivity<int>
    {
        InArgument<string> bookMarkName;

        [RequiredArgument]
        public InArgument<string> BookMarkName
        {
            get { return this.bookMarkName; }
            set { this.bookMarkName = value; }
        }

        protected override void Execute(NativeActivityContext context)
        {
            String name = this.BookMarkName.Get(context);
            if (name == String.Empty)
            {
                throw new ArgumentException("Delivery State has to be specified!", "BookMarkName");
            }

            context.CreateBookmark(name, new BookmarkCallback(this.OnReadComplete));
        }

        /// <summary>
        /// Must be true, or the workflow runtime rejects CreateBookmark.
        /// </summary>
        protected override bool CanInduceIdle
        {
            get { return true; }
        }

        void OnReadComplete(NativeActivityContext context, Bookmark bookmark, object state)
        {
            // Converts the resume payload, so the string "3" becomes 3 and null gives 0.
            this.Result.Set(context, Convert.ToInt32(state));
        }
    }
}
