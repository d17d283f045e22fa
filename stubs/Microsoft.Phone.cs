// Stand-in for the phone's Microsoft.Phone assembly: its page, its frame and its application service.
using System;
using System.Windows;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
        public UIElement Content { get; set; }
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        public object Content { get; private set; }

        public event NavigatedEventHandler Navigated;

        public event NavigationFailedEventHandler NavigationFailed;

        // Creates the page whose XAML stands at the uri in the application's assembly and shows it.
        public bool Navigate(Uri source)
        {
            object page;
            try
            {
                Type application = Application.Current.GetType();
                XElement xaml = Application.ReadXaml(application.Assembly, source);
                string pageClass = (string)xaml.Attribute(Application.Xaml + "Class");
                // The page is made from the root's x:Class through a parameterless constructor.
                // The uri is used as it stands, so a query string stays in the resource name here,
                // unlike on the phone.
                page = Activator.CreateInstance(application.Assembly.GetType(pageClass, true));
            }
            catch (Exception exception)
            {
                if (NavigationFailed != null)
                {
                    NavigationFailed(this, new NavigationFailedEventArgs(source, exception));
                }
                return false;
            }
            // The phone's frame navigates asynchronously and keeps a back stack. This stub keeps
            // no back stack, and it sets Content and raises Navigated before Navigate returns.
            Content = page;
            if (Navigated != null)
            {
                Navigated(this, new NavigationEventArgs(source, page));
            }
            return true;
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs { }

    public class ActivatedEventArgs : EventArgs { }

    public class DeactivatedEventArgs : EventArgs { }

    public class ClosingEventArgs : EventArgs { }

    public class PhoneApplicationService
    {
        public static PhoneApplicationService Current { get; private set; }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public event EventHandler<ClosingEventArgs> Closing;

        public PhoneApplicationService()
        {
            Current = this;
        }

        // The phone's side: what the runtime raises as the app starts, goes to the background,
        // comes back and ends.
        public void RaiseLaunching() { if (Launching != null) Launching(this, new LaunchingEventArgs()); }

        public void RaiseActivated() { if (Activated != null) Activated(this, new ActivatedEventArgs()); }

        public void RaiseDeactivated() { if (Deactivated != null) Deactivated(this, new DeactivatedEventArgs()); }

        public void RaiseClosing() { if (Closing != null) Closing(this, new ClosingEventArgs()); }
    }
}
