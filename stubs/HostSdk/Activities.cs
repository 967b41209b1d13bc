// Stand-in for the workflow runtime (System.Activities) that the host program runs activities in:
// only the members that the activities and the host stand-in call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace System.Activities
{
    public abstract class Activity
    {
        public string DisplayName { get; set; }

        internal abstract object Run(CodeActivityContext context);
    }

    public abstract class Activity<TResult> : Activity { }

    public abstract class CodeActivity<TResult> : Activity<TResult>
    {
        protected abstract TResult Execute(CodeActivityContext context);

        internal override object Run(CodeActivityContext context) => Execute(context);
    }

    public sealed class CodeActivityContext { }

    public sealed class InArgument<T>
    {
        private readonly T _value;

        public InArgument() { }
        public InArgument(T value) { _value = value; }

        public static implicit operator InArgument<T>(T value) => new InArgument<T>(value);

        public T Get(CodeActivityContext context) => _value;
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class RequiredArgumentAttribute : Attribute { }

    public static class WorkflowInvoker
    {
        /// <summary>
        /// Gives every unset argument an empty one, refuses an unset required argument, and runs
        /// the activity; its result is the output named "Result".
        /// </summary>
        public static IDictionary<string, object> Invoke(Activity activity)
        {
            var arguments = activity.GetType().GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(InArgument<>));
            foreach (var property in arguments.Where(p => p.GetValue(activity) == null))
            {
                if (property.GetCustomAttribute<RequiredArgumentAttribute>() != null)
                    throw new ArgumentException($"'{activity.DisplayName}': Value for a required activity argument '{property.Name}' was not supplied.");
                property.SetValue(activity, Activator.CreateInstance(property.PropertyType));
            }
            return new Dictionary<string, object> { ["Result"] = activity.Run(new CodeActivityContext()) };
        }
    }
}
