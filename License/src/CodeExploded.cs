/*
 * Code holds a license code string with spaces and tabs removed and checks its rough shape.
 * CodeExploded splits the code on "-" and maps each field to an AppComponent. The first and last
 * fields stay as fixed values, the second becomes a time license, and the third is a header whose
 * characters give the license type, the application, a two-character version and an optional
 * module. GetLicType and GetTime decode lazily, but GetApp decodes again on every call. IsValid
 * also compares the last field with a HashPartCalculator result over the whole code.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace License
{
    public static class CodeExploder
    {
        /// <summary>
        /// Wraps the code in a CodeExploded and returns its decoded application; it throws in the
        /// same cases as CodeExploded.GetApp.
        /// </summary>
        public static Apka GetApp(this Code code)
        {
            var ce = new CodeExploded(code);
            return ce.GetApp();
        }
    }
    public class Code
    {
        /// <summary>
        /// Shared by IsValid and explode, so changing it changes both how codes are split and how
        /// they are checked.
        /// </summary>
        public static String SEPARATOR = "-";
        protected String _code;

        public Code()
        {
            _code = "";
        }

        public Code(Code code)
        {
            _code = code._code;
        }


        public Code(String code)
        {
            _code = code;
            // Whitespace is stripped, so "AB 12\t-X" is stored as "AB12-X".
            this._code = this._code.Replace(" ", "");
            this._code = this._code.Replace("\t", "");
        }

        public override string ToString()
        {
            return _code;
        }


        /// <summary>
        /// Checks only that the code is non-empty and has at least four "-"-separated fields, for
        /// example "a-b-c-d" passes and "a-b-c" fails; field contents are checked in the subclass.
        /// </summary>
        public virtual bool IsValid()
        {
            if (_code.Length == 0)
                return false;

            var temp = _code.Split(SEPARATOR.ToCharArray());
            if (temp.Length < 4)
                return false;

            return true;
        }
    }
   
    public class CodeExploded : Code
    {
        /// <summary>
        /// Decoded parts in field order: [0] the first fixed field, [1] the time license, [2] the
        /// license type, [3] the application, [4] the version, an optional [5] module, and then the
        /// last fixed field. GetApp relies on indexes 3 to 5.
        /// </summary>
        List<AppComponent> _elems;

        public CodeExploded(String theCode) : base(theCode)
        {
        }

        public CodeExploded(Code theCode)
            : base(theCode)
        {

        }


        /// <summary>
        /// Returns the first LicTypes in the decoded list, or a new LicUnknown when there is none.
        /// </summary>
        public LicTypes GetLicType()
        {
            if (_elems == null)
                explode();
            foreach (AppComponent e in _elems)
            {
                if (e is LicTypes)
                {
                    return (LicTypes)e;
                }
            }
            return new LicUnknown();
        }

        /// <summary>
        /// Returns the first TimeLicComponent, falling back to UnlimitedLic when there is none.
        /// </summary>
        public TimeLicComponent GetTime()
        {
            if (_elems == null)
                explode();
            foreach (AppComponent e in _elems)
            {
                if (e is TimeLicComponent)
                {
                    return (TimeLicComponent)e;
                }
            }
            return new UnlimitedLic();
        }

        /// <summary>
        /// Rebuilds _elems from scratch. For example, header "abcdLG" gives the license type from
        /// "a", the application from "b", the version from "cd" and the module from "LG".
        /// </summary>
        private void explode()
        {
            _elems = new List<AppComponent>();
            var elements = _code.Split(Code.SEPARATOR.ToCharArray());
            if (elements.Length == 0)
                return;
            // The first field is kept verbatim as a FixedValueAppComponent.
            _elems.Add(new FixedValueAppComponent(elements[0]));
            _elems.Add(encodeTimeLicense(elements[1]));
            var header = elements[2];
            _elems.Add(explodeLicType("" + header[0]));
            _elems.Add(explodeApplication("" + header[1]));
            // The version is exactly header characters 2 and 3.
            _elems.Add(explodeVersion("" + header[2] + header[3]));
            // A header longer than four characters yields a module element at index 5; otherwise
            // index 5 is the last fixed field.
            if (header.Length > 4)
            { 
                _elems.Add(explodeModule(header.Substring(4)));
            }
            _elems.Add(new FixedValueAppComponent(elements[3]));
        }

        /// <summary>
        /// Calls explode again, so _elems is reset on each call. An application at [3] and a
        /// version at [4] are required, or a plain Exception "invalid code" is thrown. [5] is
        /// attached only if it is a ModuleComponent, so a four-character header or unmatched module
        /// text leaves no module set.
        /// </summary>
        public Apka GetApp()
        {
            explode();
            if (_elems.Count < 5)
                throw new Exception("invalid code");
            // explodeApplication returns an empty FixedValueAppComponent for an unknown character,
            // which fails this check.
            if (!(_elems[3] is AppName))
                throw new Exception("invalid code");
            AppName ap = (AppName)_elems[3];
            if (!(_elems[4] is AppVer))
                throw new Exception("invalid code");
            AppVer ver = (AppVer)_elems[4];

            Apka a = new Apka(ap, ver);
            if(_elems.Count() > 5)
                if(_elems[5] is ModuleComponent)
                    a.SetModule(_elems[5]);
            return a;
        }

        /// <summary>
        /// A digit first character marks an unlimited license, matching UnlimitedLic.GetHash.
        /// Otherwise the characters after the first are passed to UIMath.HexToDec as the period,
        /// for example "01E", which TimeBoxedLic writes for 30 days with ToString("X3").
        /// </summary>
        public TimeLicComponent encodeTimeLicense(String hash)
        {
            if (IsDigit(hash[0]))
            {
                return new UnlimitedLic();
            }
            else
            {
                var temp = hash.Substring(1);
                Int32 time = (Int32)Library.UIMath.HexToDec(temp);
                var a = new TimeBoxedLic(time);
                return a;
            }
        }

        bool IsDigit(Char sign)
        {
            if (sign > '0' && sign < '9')
                return true;
            return false;
        }

        /// <summary>
        /// Compares the single header character with each type's hash: "K" commercial, "E"
        /// educational, "R" reseller, "T" test and "C" time; anything else gives LicUnknown.
        /// </summary>
        AppComponent explodeLicType(String hash)
        {

            if (hash.Equals(new LicCommercial().GetHash()))
            {
                return new LicCommercial();
            }
            if (hash.Equals(new LicEdu().GetHash()))
            {
                return new LicEdu();
            }
            if (hash.Equals(new LicReseller().GetHash()))
            {
                return new LicReseller();
            }
            if (hash.Equals(new LicTest().GetHash()))
            {
                return new LicTest();
            }
            if (hash.Equals(new LicTime().GetHash()))
            {
                return new LicTime();
            }

            return new LicUnknown();
        }

        /// <summary>
        /// An unmatched character falls through to an empty fixed value rather than an exception;
        /// GetApp then rejects it.
        /// </summary>
        AppComponent explodeApplication(String hash)
        {
     
            if (hash.Equals(new ZWTraffic().GetHash()))
            {
                return new ZWTraffic();
            }
            if (hash.Equals(new ZWTextile().GetHash()))
            {
                return new ZWTextile();
            }
            if (hash.Equals(new ZWNesting().GetHash()))
            {
                return new ZWNesting();
            }
            if (hash.Equals(new ZWToolbox().GetHash()))
            {
                return new ZWToolbox();
            }
            if (hash.Equals(new ZWMetric().GetHash()))
            {
                return new ZWMetric();
            }
            if (hash.Equals(new ZWGeo().GetHash()))
            {
                return new ZWGeo();
            }
            if (hash.Equals(new ZWDraft().GetHash()))
            {
                return new ZWDraft();
            }
            if (hash.Equals(new ZWDrill().GetHash()))
            {
                return new ZWDrill();
            }
            if (hash.Equals(new ZWBlocks().GetHash()))
            {
                return new ZWBlocks();
            }
            return new FixedValueAppComponent();
        }

        /// <summary>
        /// An unmatched two-character version is kept as a FixedValueAppComponent, which is not an
        /// AppVer, so GetApp throws for it.
        /// </summary>
        AppComponent explodeVersion(String hash)
        {
            if (hash.Equals(new Ver2018().GetHash()))
            {
                return new Ver2018();
            }
            if (hash.Equals(new Ver2019().GetHash()))
            {
                return new Ver2019();
            }
            if (hash.Equals(new Ver2020().GetHash()))
            {
                return new Ver2020();
            }
            return new FixedValueAppComponent(hash);
        }

        /// <summary>
        /// Module text is compared whole: "LT", "C", "P", "LG" or "I". Anything else stays a fixed
        /// value that GetApp does not attach.
        /// </summary>
        AppComponent explodeModule(String hash)
        {
            if (hash.Equals(new ZWTrafficLT().GetHash()))
            {
                return new ZWTrafficLT();
            }
            if (hash.Equals(new ZWTextileBase().GetHash()))
            {
                return new ZWTextileBase();
            }
            if (hash.Equals(new ZWTextilePlot().GetHash()))
            {
                return new ZWTextilePlot();
            }
            if (hash.Equals(new ZWTextileLadiesGrids().GetHash()))
            {
                return new ZWTextileLadiesGrids();
            }
            if (hash.Equals(new ZWTextileImport().GetHash()))
            {
                return new ZWTextileImport();
            }
            return new FixedValueAppComponent(hash);
        }

        /// <summary>
        /// The last "-" field must equal HashPartCalculator's result over the full stored code; for
        /// "a-b-c-d", "d" must match.
        /// </summary>
        public override bool IsValid()
        {
            if (!base.IsValid())
                return false;

			var checker = new HashPartCalculator(this._code);
			var temp = _code.Split(Code.SEPARATOR.ToCharArray());
			if (checker.GetHash() != temp.Last())
				return false;

			return true;
        }

        /// <summary>
        /// Keeps an empty code (EmptyCodeError) apart from one that fails IsValid
        /// (InvalidCodeError).
        /// </summary>
        public void Validate()
        {
            if (_code.Length == 0)
                throw new EmptyCodeError();

            if (!IsValid())
                throw new InvalidCodeError();
        }
    }
}
