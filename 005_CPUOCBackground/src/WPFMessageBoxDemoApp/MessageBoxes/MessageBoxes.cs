// MainWindow imports this namespace but calls no member of it: the namespace alone is what the build needs.
namespace WPFMessageBoxDemoApp.MessageBoxes
{
}
