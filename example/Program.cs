// Plays the phone's part on the stand-in in stubs/, and no more: creates the app, raises Launching,
// navigates its frame to the page that the app's manifest names and prints the screen. Each line of
// standard input is the label of a button to tap, and the screen is printed again; at the end of
// input it raises Closing and exits.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using jalvaTec;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Example
{
    public static class Program
    {
        // Starts the app as the phone does, on the default task's NavigationPage of WMAppManifest.xml.
        public static App Start()
        {
            App app = new App();
            PhoneApplicationService.Current.RaiseLaunching();
            string manifest = Path.Combine(Path.GetDirectoryName(typeof(App).Assembly.Location), "WMAppManifest.xml");
            string page = XDocument.Load(manifest).Descendants("DefaultTask").Single().Attribute("NavigationPage").Value;
            app.RootFrame.Navigate(new Uri("/" + page, UriKind.Relative));
            return app;
        }

        public static void Main()
        {
            App app = Start();
            UIElement page = (UIElement)app.RootFrame.Content;
            Print(page);
            string label;
            while ((label = Console.ReadLine()) != null)
            {
                Button button = Visible(page).OfType<Button>().FirstOrDefault(b => (string)b.Content == label.Trim());
                if (button != null)
                {
                    button.Tap();
                }
                Print(page);
            }
            PhoneApplicationService.Current.RaiseClosing();
        }

        // The visible elements of the tree, in order.
        static IEnumerable<UIElement> Visible(UIElement element)
        {
            if (element == null || element.Visibility != Visibility.Visible)
            {
                return Enumerable.Empty<UIElement>();
            }
            IEnumerable<UIElement> children = element is Panel ? ((Panel)element).Children
                : element is PhoneApplicationPage ? new[] { ((PhoneApplicationPage)element).Content }
                : Enumerable.Empty<UIElement>();
            return new[] { element }.Concat(children.SelectMany(Visible));
        }

        static void Print(UIElement page)
        {
            foreach (UIElement element in Visible(page))
            {
                TextBlock text = element as TextBlock;
                Button button = element as Button;
                if (text != null && text.Text != "")
                {
                    Console.WriteLine(text.Text);
                }
                else if (button != null)
                {
                    Console.WriteLine("[" + button.Content + "]" + (button.IsEnabled ? "" : " (disabled)"));
                }
            }
            Console.WriteLine();
        }
    }
}
