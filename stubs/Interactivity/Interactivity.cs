// Stand-in for the Blend interactivity libraries (the i: and ei: XAML namespaces), which no package
// registry here serves. Written from the callers in src/mainwindow.xaml and src/mainwindow.cs alone:
// an EventTrigger attached through Interaction.Triggers runs its ControlStoryboardActions when the
// named event of its element is raised.
using Microsoft.Expression.Interactivity.Media;
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media.Animation;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactivity", "System.Windows.Interactivity")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactions", "Microsoft.Expression.Interactivity.Media")]

namespace System.Windows.Interactivity
{
    public static class Interaction
    {
        // Registered under another name than Triggers, so that XAML reaches the collection through
        // GetTriggers and adds to it instead of setting the property.
        private static readonly DependencyProperty TriggerStore =
            DependencyProperty.RegisterAttached("TriggerStore", typeof(TriggerCollection), typeof(Interaction));

        public static TriggerCollection GetTriggers(DependencyObject element)
        {
            TriggerCollection triggers = (TriggerCollection)element.GetValue(TriggerStore);
            if (triggers == null)
            {
                triggers = new TriggerCollection(element);
                element.SetValue(TriggerStore, triggers);
            }
            return triggers;
        }
    }

    public class TriggerCollection : Collection<EventTrigger>
    {
        private readonly DependencyObject element;

        internal TriggerCollection(DependencyObject element)
        {
            this.element = element;
        }

        protected override void InsertItem(int index, EventTrigger trigger)
        {
            base.InsertItem(index, trigger);
            trigger.Attach(element);
        }
    }

    [ContentProperty("Actions")]
    public class EventTrigger
    {
        private DependencyObject element;

        public string EventName { get; set; }

        public Collection<ControlStoryboardAction> Actions { get; } = new Collection<ControlStoryboardAction>();

        internal void Attach(DependencyObject element)
        {
            this.element = element;
            EventInfo eventInfo = element.GetType().GetEvent(EventName);
            MethodInfo handler = typeof(EventTrigger).GetMethod("OnEvent", BindingFlags.NonPublic | BindingFlags.Instance);
            eventInfo.AddEventHandler(element, Delegate.CreateDelegate(eventInfo.EventHandlerType, this, handler));
        }

        private void OnEvent(object sender, EventArgs e)
        {
            foreach (ControlStoryboardAction action in Actions)
            {
                action.Invoke(element);
            }
        }
    }
}

namespace Microsoft.Expression.Interactivity.Media
{
    public enum ControlStoryboardOption
    {
        Play
    }

    public class ControlStoryboardAction
    {
        public ControlStoryboardOption ControlStoryboardOption { get; set; }

        public Storyboard Storyboard { get; set; }

        // Begun against the trigger's element, so that the storyboard's TargetName resolves among
        // the names of the window that holds it.
        internal void Invoke(DependencyObject element)
        {
            if (ControlStoryboardOption == ControlStoryboardOption.Play && Storyboard != null)
            {
                Storyboard.Begin((FrameworkElement)element);
            }
        }
    }
}
