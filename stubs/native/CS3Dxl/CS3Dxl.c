/* Stand-in for the native CS3Dxl HALCON extension package: it only holds the package's operator offset.
   The offset stays negative until the HALCON stand-in registers the package's operators in its operator
   table (on the first call into it) and hands over the index of the first one through HCS3DSetOffset.
   The operators themselves run in the HALCON stand-in (stubs/Halcon/CS3DxlOperators.cs). */

static int offset = -1;

int HCS3DGetOffset(void)
{
  return offset;
}

void HCS3DSetOffset(int firstProcIndex)
{
  offset = firstProcIndex;
}
