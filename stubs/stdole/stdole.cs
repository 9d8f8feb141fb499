// Stand-in for the OLE Automation type library (stdole), which Mono does not have: the picture
// interface the ribbon's image callbacks return and the IUnknown interface of WinAPI's CoCreateInstance.
using System.Runtime.InteropServices;

namespace stdole
{
	[Guid("7BF80981-BF32-101A-8BBB-00AA00300CAB")]
	public interface IPictureDisp
	{
	}

	[Guid("00000000-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IUnknown
	{
	}
}
