/*
 * Declares an empty internal class Dummy in the VL.Stride.Text3d namespace.
 */
namespace VL.Stride.Text3d
{
	class Dummy
	{
	}
}
