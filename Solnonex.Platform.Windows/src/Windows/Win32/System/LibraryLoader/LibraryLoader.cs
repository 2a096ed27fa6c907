// GetModuleHandle and FreeLibrary belong to this namespace in the Win32 metadata; their imports
// live in PInvoke and their handle wrapper at the root, so the namespace itself holds no types.
namespace Windows.Win32.System.LibraryLoader
{
}
