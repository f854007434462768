/*
 * Builds a four-digit check string from the parts of a license code, and wraps a parsed code so
 * its license type and time part can be read.
 */
using System;
using System.Collections;
using Library;
using System.Security.Cryptography;

namespace License{
	public class HashPartCalculator : AppComponent
	{
            private string seed;
            private string time_hash;
            private string lic_hash;
     
            /// <summary>
            /// Index 0 gives the seed and index 2 gives the time hash, while indexes 1 and 3 are
            /// skipped. The hashes from index 4 onward are joined into lic_hash, and with four or
            /// fewer items it stays null.
            /// </summary>
            public HashPartCalculator(ArrayList subcalculators)
            {
                  seed = ((AppComponent)subcalculators[0]).GetHash();
                  time_hash = ((AppComponent)subcalculators[2]).GetHash();
                  for(int i=4;i<subcalculators.Count;++i)
                        lic_hash = lic_hash + ((AppComponent)subcalculators[i]).GetHash();
            }
      
            /// <summary>
            /// Fills the fields only when the code splits into exactly four parts, ignoring the
            /// fourth. Otherwise all three fields stay null.
            /// </summary>
            public HashPartCalculator(string code){
                  string[] sepCodes = code.Split(Code.SEPARATOR.ToCharArray());
                  if(sepCodes.Length == 4){    
                        seed = sepCodes[0];
                        time_hash = sepCodes[1];
                        lic_hash = sepCodes[2];
                  }
            }
      
            public override string GetHash()
            {
                  // Reads seed followed by time hash as one hexadecimal number.
                  long operand1 = Convert.ToInt64(seed+time_hash, 16);
                  if(lic_hash.Length < 3)
                        return "";
                  // These are character codes, not digit values. For lic_hash "1234", '1' gives 49
                  // and '2' gives 50, and operand3 becomes 34 + 5000 + 490000 = 495034.
                  int firstDigit = lic_hash[0];
                  int secondDigit = lic_hash[1];
                  int operand2 = Convert.ToInt32((lic_hash.Substring(2,2)));
                  double operand3 = operand2 + (secondDigit * 100) + (firstDigit * 10000);
                  // A long divided by a double is floating-point division, so the fraction
                  // survives.
                  double szam1 = operand1 / operand3;

                  double szam2 = szam1-Math.Floor(szam1);
                  double szam3 = Math.Floor(szam2*10000);

                  // szam3 is a whole number below 10000, so the text has four digits and no
                  // separator. IndexOf then returns -1 and Substring starts at 0, so a fraction of
                  // 0.0123 gives "0123".
                  string szam4 = string.Format( "{0:0000}", szam3);
                  szam4 = szam4.Replace(",", ".");

                  string sHash = szam4.Substring(szam4.IndexOf(".")+1,4);
                  
                  return sHash;
            }
      }

      public class CodeComponent : AppComponent{

            private CodeExploded _code;

            public CodeComponent(){
                  _code = new CodeExploded("");
            }

            public CodeComponent(string theCode){
                  _code = new CodeExploded(theCode);
            }

            /// <summary>
            /// Returns LicUnknown for a code that fails validation instead of asking it for a type.
            /// </summary>
            public LicTypes GetLicType(){
                  if(!_code.IsValid())
                        return new LicUnknown();
                  return _code.GetLicType();
            }

            public TimeLicComponent GetTime(){
                  return _code.GetTime();
            }

            public override string ToString(){
                  return _code.ToString();
            }
      }

}
