// A stand-in for the MobileNativePopups plugin: its namespace alone, which menu.cs imports and calls none of.
namespace MobileNativePopups { }
