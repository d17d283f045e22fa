// Stand-in for Silverlight's System.Windows.Controls on the phone: panels, text and buttons.
using System.Collections.Generic;
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel { }

    public class StackPanel : Panel { }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class Button : ButtonBase { }
}

namespace System.Windows.Controls.Primitives
{
    public class ButtonBase : FrameworkElement
    {
        public object Content { get; set; }

        public bool IsEnabled { get; set; } = true;

        public event RoutedEventHandler Click;

        // The phone's side: a finger's tap, which clicks only an enabled button.
        public void Tap()
        {
            if (IsEnabled && Click != null)
            {
                Click(this, new RoutedEventArgs());
            }
        }
    }
}
