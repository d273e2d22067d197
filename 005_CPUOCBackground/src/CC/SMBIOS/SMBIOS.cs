// MainWindow imports this namespace but uses no type of it: the namespace alone is what the build needs.
namespace CC.SMBIOS
{
}
