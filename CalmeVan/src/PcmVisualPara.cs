using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml.Serialization;
using CalmeVan;
using System.Globalization;

namespace CalmeVan
{
	///////////////////////////////////////////////////////////////////////
	// class PcmVisualPara contains all user define parameters for the
	//                     PCM visualization
	///////////////////////////////////////////////////////////////////////

	/// <summary>
	/// container class for PCM visualization parameter
	/// </summary>
	public class PcmVisualPara
	{
		public bool  m_useAbsoluteDStartDEnd;     
		/// <summary>
		/// Single.MinValue and Single.MaxValue act as "not defined" limits until the user or the
		/// registry sets them.
		/// </summary>
		public float m_definedStartDistMmBlue = Single.MinValue;
        public float m_definedEndDistMmRed = Single.MaxValue;
        public bool m_firstUsePcm = true;

        /// <summary>
        /// Relative key path. The reads below take it from HKCU.
        /// </summary>
        private const string regPath = "Software\\LANVOVIO\\3D";
		
		/// <summary>
		/// constructor 
		/// </summary>
		public PcmVisualPara() 
		{ // set default values
			m_useAbsoluteDStartDEnd = false;
			m_definedStartDistMmBlue = Single.MinValue;
			m_definedEndDistMmRed = Single.MaxValue;
            m_firstUsePcm = true;
        }

        /// <summary>
        /// set values without use of setters
        /// </summary>
        /// <param name="_useAbsolute">User absolute start and end distance</param>
        /// <param name="_definedStartDistMm">start distance</param>
        /// <param name="_definedEndDistMm">end distance</param>
        /// <param name="_firstUse">Pseudocolormode is first time visible? needed for override of automatic startEnd visualization</param>
        public void setValues(bool _useAbsolute, float _definedStartDistMm, float _definedEndDistMm, bool _firstUse)
        {
            m_useAbsoluteDStartDEnd = _useAbsolute;
            m_definedStartDistMmBlue = _definedStartDistMm;
            m_definedEndDistMmRed = _definedEndDistMm;
            m_firstUsePcm = _firstUse;
        }

        /// <summary>
        /// writes current Pcm configuration to Windows registry
        /// </summary>
        public void writeValuesToReg()
		{
			string a;		

			if (m_useAbsoluteDStartDEnd == false) 
			{
				a = "0";
			}else  
			{
				a = "1";
			}

			helper.setRegKeyVal(regPath, "useAbsoluteDStartDEndForPcm", a);

			// N3 formats with the current culture, including group separators. For example, 1234.5
			// becomes "1,234.500" in en-US, and the NumberStyles.Any parse below reads that back
			// in the same culture.
			string b = String.Format("{0:N3}", m_definedStartDistMmBlue);
			string c = String.Format("{0:N3}", m_definedEndDistMmRed);
			helper.setRegKeyVal(regPath, "curDefinedDStartDistMm", b);
			helper.setRegKeyVal(regPath, "curDefinedDEndDistMm" ,  c);

            if (m_firstUsePcm == false)
            {
                a = "0";
            }
            else
            {
                a = "1";
            }

            helper.setRegKeyVal(regPath, "firstUsePcm", a);
        }

        /// <summary>
        /// reads current Pcm configuration from Windows registry
        /// </summary>
        public void readValuesFromReg()
		{
			string useAbsoluteDStartDEnd  = "";
			string defStartDistMm  = "";
			string defEndDistMm    = "";
            string firstUsePcm = "";

			// A missing value defaults to "0". Any stored text other than exactly "0" turns the
			// flag on.
			helper.getRegKeyVal(ref useAbsoluteDStartDEnd,  "HKCU", regPath, "useAbsoluteDStartDEndForPcm", "0");
			if (useAbsoluteDStartDEnd == "0") 
			{
				m_useAbsoluteDStartDEnd = false;
			}else
			{
				m_useAbsoluteDStartDEnd = true;
			}

			// Missing distance keys default to "0", so an empty registry gives 0 mm for both
			// limits, not the constructor's MinValue/MaxValue.
			helper.getRegKeyVal(ref defStartDistMm,  "HKCU", regPath, "curDefinedDStartDistMm", "0");
			helper.getRegKeyVal(ref defEndDistMm,    "HKCU", regPath, "curDefinedDEndDistMm"  , "0");

            //it is save to clone here, no references, just value type obj               
            CultureInfo ci = (CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
            // The stored text is parsed in the current culture; if it does not parse, the current
            // value is kept.
            float parsed;
            if (Single.TryParse(defStartDistMm, NumberStyles.Any, ci, out parsed))
                m_definedStartDistMmBlue = parsed;
            if (Single.TryParse(defEndDistMm, NumberStyles.Any, ci, out parsed))
                m_definedEndDistMmRed = parsed;

            // A missing key reads as true, matching the constructor default.
            helper.getRegKeyVal(ref firstUsePcm,    "HKCU", regPath, "firstUsePcm", "1");
            if (firstUsePcm == "0")
            {
                m_firstUsePcm = false;
            }
            else
            {
                m_firstUsePcm = true;
            }
        }


	}
}
