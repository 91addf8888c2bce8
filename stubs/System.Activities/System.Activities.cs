// A plain stand-in for Windows Workflow Foundation's System.Activities, which no
// package registry here serves. It holds only the members that FruitDeliveryActivity
// and its example call, and runs a native activity in the host's thread: Execute runs,
// a bookmark waits, resuming it calls the activity's callback with the value, and the
// workflow completes when no bookmark waits. No XAML loading, designer, persistence
// or validation.
namespace System.Activities
{
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>The base class of every activity.</summary>
    public abstract class Activity
    {
        internal virtual void Start(NativeActivityContext context)
        {
        }
    }

    /// <summary>An activity written in code, with a result.</summary>
    public abstract class NativeActivity<TResult> : Activity
    {
        /// <summary>Gets or sets the result of the activity.</summary>
        public OutArgument<TResult> Result { get; set; } = new OutArgument<TResult>();

        /// <summary>Gets whether the activity may wait on a bookmark.</summary>
        protected virtual bool CanInduceIdle
        {
            get { return false; }
        }

        /// <summary>Runs the activity.</summary>
        protected abstract void Execute(NativeActivityContext context);

        internal override void Start(NativeActivityContext context)
        {
            this.Execute(context);
        }
    }

    /// <summary>The context an activity runs in.</summary>
    public sealed class NativeActivityContext
    {
        internal readonly Dictionary<string, Bookmark> Bookmarks = new Dictionary<string, Bookmark>();

        internal NativeActivityContext()
        {
        }

        /// <summary>Creates a bookmark that waits until the host resumes it.</summary>
        public Bookmark CreateBookmark(string name, BookmarkCallback callback)
        {
            var bookmark = new Bookmark(callback);
            this.Bookmarks.Add(name, bookmark);
            return bookmark;
        }
    }

    /// <summary>A point where a workflow waits for the host.</summary>
    public sealed class Bookmark
    {
        internal Bookmark(BookmarkCallback callback)
        {
            this.Callback = callback;
        }

        internal BookmarkCallback Callback { get; }
    }

    /// <summary>Called when the host resumes a bookmark.</summary>
    public delegate void BookmarkCallback(NativeActivityContext context, Bookmark bookmark, object value);

    /// <summary>An argument that passes a value into an activity.</summary>
    public sealed class InArgument<T>
    {
        private readonly T value;

        /// <summary>Initializes a new instance of the <see cref="InArgument{T}"/> class.</summary>
        public InArgument(T value)
        {
            this.value = value;
        }

        /// <summary>Gets the value of the argument.</summary>
        public T Get(NativeActivityContext context)
        {
            // The context is ignored in this stub; WF reads the value from the context's
            // environment.
            return this.value;
        }
    }

    /// <summary>An argument that passes a value out of an activity.</summary>
    public abstract class OutArgument
    {
        internal object Value { get; set; }
    }

    /// <summary>An argument that passes a value of type <typeparamref name="T"/> out of an activity.</summary>
    public sealed class OutArgument<T> : OutArgument
    {
        /// <summary>Sets the value of the argument.</summary>
        public void Set(NativeActivityContext context, T value)
        {
            this.Value = value;
        }
    }

    /// <summary>Marks an argument that must be given.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RequiredArgumentAttribute : Attribute
    {
    }

    /// <summary>The outputs of a completed workflow.</summary>
    public class WorkflowApplicationCompletedEventArgs : EventArgs
    {
        /// <summary>Gets the out arguments of the workflow by name.</summary>
        public IDictionary<string, object> Outputs { get; } = new Dictionary<string, object>();
    }

    /// <summary>Hosts one workflow.</summary>
    public sealed class WorkflowApplication
    {
        private readonly Activity activity;

        private readonly NativeActivityContext context = new NativeActivityContext();

        /// <summary>Initializes a new instance of the <see cref="WorkflowApplication"/> class.</summary>
        public WorkflowApplication(Activity activity)
        {
            this.activity = activity;
        }

        /// <summary>Gets or sets what is called when the workflow completes.</summary>
        public Action<WorkflowApplicationCompletedEventArgs> Completed { get; set; }

        /// <summary>Runs the workflow until it completes or waits on a bookmark.</summary>
        public void Run()
        {
            // Runs the activity up to its first bookmark in the caller's thread before Run
            // returns, unlike WF, where Run schedules the workflow and returns at once.
            this.activity.Start(this.context);
            this.CompleteWhenIdle();
        }

        /// <summary>Resumes the bookmark of that name with the value.</summary>
        public void ResumeBookmark(string bookmarkName, object value)
        {
            // An unknown name throws KeyNotFoundException in this stub, unlike WF, whose
            // ResumeBookmark returns BookmarkResumptionResult.NotFound.
            var bookmark = this.context.Bookmarks[bookmarkName];
            this.context.Bookmarks.Remove(bookmarkName);
            bookmark.Callback(this.context, bookmark, value);
            this.CompleteWhenIdle();
        }

        private void CompleteWhenIdle()
        {
            if (this.context.Bookmarks.Count > 0 || this.Completed == null)
            {
                return;
            }

            var completed = new WorkflowApplicationCompletedEventArgs();
            foreach (var property in this.activity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetValue(this.activity) is OutArgument argument)
                {
                    completed.Outputs[property.Name] = argument.Value;
                }
            }

            this.Completed(completed);
        }
    }
}
