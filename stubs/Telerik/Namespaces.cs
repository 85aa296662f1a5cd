// Compile-only stand-in for Telerik UI for WPF (the vendor's control library); not the vendor's code.
// The program imports these namespaces without using a type from them; each holds one internal
// marker so that the namespace exists.

namespace Telerik.Reporting
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.Windows.Persistence.Storage
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.Windows.Controls.Docking
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.Windows.Controls.Input
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.Windows.Controls.Navigation
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.Windows.Controls.RichTextBoxUI
{
    internal static class NamespaceMarker
    {
    }
}

namespace Telerik.Windows.Controls.TransitionEffects
{
    internal static class NamespaceMarker
    {
    }
}
