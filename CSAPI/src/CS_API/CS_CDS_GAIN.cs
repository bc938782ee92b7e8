/*
 * CDS gain choices: CDS_X1 is 0 and CDS_X2 is 1.
 */
namespace CS_API {

public enum CS_CDS_GAIN {
  CDS_X1,
  CDS_X2
}

}
