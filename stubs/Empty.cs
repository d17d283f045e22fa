// Stand-ins for namespaces that the app imports and uses nothing from: one empty class each, so that
// its using lines compile.
namespace System.Windows.Ink { public class Stroke { } }

namespace System.Windows.Media.Animation { public class Storyboard { } }

namespace System.Windows.Documents { public class Run { } }

namespace Microsoft.Phone.Notification { public class HttpNotificationChannel { } }
