// Stand-in for the ad SDK's AdControl: no ad service is rebuilt, so it shows no ad and fetches nothing.
using System.Windows;

namespace Microsoft.Advertising.Mobile.UI
{
    public class AdControl : FrameworkElement
    {
        public string ApplicationId { get; set; }

        public string AdUnitId { get; set; }
    }
}
