/*
 * Translates short codes into longer symbol strings by looking them up in static tables of
 * "key:value" entries, and wraps Windows INI-file reads and writes. For index codes, Map.sFindIdx
 * returns the text after the three-character key and its colon. For futures codes, sFindFut uses
 * the first three characters as the key and picks a template such as "FITX[MM].TF". It then passes
 * that template and the remaining two characters to sMVP_YM, which turns a letter into a month
 * number plus a call or put letter and fills in the placeholders. ReadINI holds one file path and
 * calls the kernel32 profile-string functions on it, and T_CustomGroup is a plain data holder for
 * a named list of stocks.
 */
using System;


using System.Collections;

namespace TransSymbolList
{
    /// <summary>
    /// The lookups hold no state and report a missing or malformed code as an empty string rather
    /// than an exception, so callers have to test for "" themselves.
    /// </summary>
    public class Map
    {
        //指數期貨/選擇權
        static private String[] listIDX = 
        {
                "001:TSE.TW",
                "002:TSEA.TW",
                "003:TSEB.TW",
                "004:TSEX1.TW",
                "005:TSEX2.TW",
                "006:TSEX3.TW",
                "007:TSEX4.TW",
                "008:TSEX5.TW",
                "009:TSEX6.TW",
                "010:TSEX7.TW",
                "011:", //未確定
                "012:TSEX8.TW",
                "013:TSE11.TW",
                "014:TSE12.TW",
                "015:TSE13.TW",
                "016:TSE14.TW",
                "017:TSE15.TW",
                "018:TSE16.TW",
                "019:TSE17.TW",
                "020:TSE18.TW",
                "021:TSE19.TW",
                "022:TSE20.TW",
                "023:TSE21.TW",
                "024:TSE22.TW",
                "025:TSE23.TW",
                "026:TSE25.TW",
                "027:TSE26.TW",
                "028:TSE27.TW",
                "029:TSE28.TW",
                "030:TSE29.TW",
                "031:TSE99.TW",
                "032:TSEE.TW",
                "033:TSE30.TW",
                "034:TSE31.TW",
                "035:TSE40.TW",
                "036:TSE32.TW",
                "037:TSE33.TW",
                "038:TSE34.TW",
                "039:TSE35.TW",
                "040:TSE36.TW",
                "041:TSE37.TW",
                "042:TSE38.TW",
                "043:TSE39.TW",
                "050:TW50.TW",
                "051:TWMC.TW",
                "052:TWIT.TW",
                "053:TWEI.TW",
                "054:TWDP.TW",
                "055:EMP99.TW",
                "056:CG100.TW",
                "057:FRMSA.TW",
                "058:HC100.TW",
                "059:EDRL2.TW",
                "060:EDRIN.TW",
                "061:TTDRL2.TW",
                "062:TTDRIN.TW",
                "063:SC300.TW",
                "064:FDRL2.TW",
                "065:FDRIN.TW",
                "066:DVA150.TW",
                "067:DVA100.TW",
                "068:BC30.TW",
                "069:INE30.TW",
                "070:ITE30.TW",
                "071:LV30.TW",
                "072:LB100.TW",
                "073:BC30-1.TW",
                "074:SMC50.TW",
                "075:SAM50.TW",
                "076:IX0103.TW",
                "077:IX0104.TW",
                "078:IX0106.TW",
                "079:IX0107.TW",
                "080:F4GTTE.TW",
                "099:", //未確定
                "101:OTC.TW",
                "103:", //未確定
                "104:OTC44.TW",
                "105:OTC45.TW",
                "106:", //未確定
                "107:OTC47.TW",
                "108:OTC50.TW",
                "109:OTC53.TW",
                "110:OTC55.TW",
                "111:OTC56.TW",
                "112:OTC57.TW",
                "114:", //未確定
                "115:", //未確定
                "116:", //未確定
                "117:", //未確定
                "118:", //未確定
                "119:OTC41.TW",
                "120:", //未確定
                "121:OTC62.TW",
                "122:OTC63.TW",
                "123:OTC64.TW",
                "124:OTC65.TW",
                "125:OTC66.TW",
                "126:OTC67.TW",
                "127:OTC68.TW",
                "128:GTSM50.TW",
                "129:TWTBI.TW",
                "130:GAME.TW",
                "131:OTC70.TW",
                "132:GTHD.TW",
                "133:EMP88.TW",
                "134:GTCI.TW",
                "135:TPCGI.TW",
                "136:", //未確定
                "137:OTC69.TW",
                "138:OTC89.TW",
                "139:IX0103.TW",
        };


        /// <summary>
        /// Each entry pairs a three-character key with a template. [MM] stands for a two-digit
        /// month, and [MMY] stands for that month followed by one more character from the input;
        /// sMVP_YM fills both. An entry with nothing after the colon ends up as an empty result,
        /// because a template without placeholders produces "" in sMVP_YM.
        /// </summary>
        static private String[] listFut = 
        {
            "TXF:FITX[MM].TF",
            "FXF:FITF[MM].TF",
            "EXF:FITE[MM].TF",
            "MXF:FIMTX[MM].TF",
            "GTF:FIGT[MM].TF",
            "TGF:FITG[MM].TF",
            "T5F:FITV[MM].TF",
            "GDF:FIGD[MM].TF",
            "TAX:", //未知, 台股指數期貨(非電子期)
            
            "RHF:FIRH[MMY].TF",
            "RTF:FIRT[MMY].TF",
            "XEF:FIXE[MMY].TF",
            "XJF:FIXJ[MMY].TF",
            "XBF:FIXB[MMY].TF",
            "XAF:FIXA[MMY].TF",
            "UDF:FIUP[MMY].TF",
            "SPF:FISP[MMY].TF",
            "I5F:FII5[MM].TF",

            "TJF:FITJ[MM].TF",
            "GBF:FIGB[MM].TF",
            "XIF:FIXI[MM].TF",
        };

        static private String[] listMMYOpt =
        {
            "RHO",
            "RTO",
        };

        /// <summary>
        /// This is a linear search, and the first matching entry wins. Because a colon is appended
        /// to the key, "00" matches nothing instead of matching "001:...". A null argument becomes
        /// ":" after concatenation, no entry starts with that, and so the result is "".
        /// </summary>
        public static String sFindIdx(String sHTSIdx)
        {
            for (int i = 0; i < listIDX.Length; ++i)
            {
                if (listIDX[i].StartsWith(sHTSIdx + ":"))
                {
                    if (listIDX[i].Length >= 4)
                    {
                        // Substring(4) skips exactly three key characters and the colon, so it
                        // assumes three-character keys. For example, "050" returns "TW50.TW",
                        // while "011" matches "011:" and returns "" just like an unknown code.
                        return listIDX[i].Substring(4);
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// The argument is expected to be a three-character key followed by exactly two characters,
        /// e.g. "TXFA4". The check below only rejects inputs shorter than four characters; sMVP_YM
        /// rejects any remainder that is not two characters long. A null argument throws on the
        /// Length check.
        /// </summary>
        public static String sFindFut(String sHTSFut)
        {               
            if (sHTSFut.Length < 4)
            {
                return "";
            }

            // Only the first three characters form the key, and they are compared with a colon
            // appended, so "TXF" matches only the "TXF:" entry.
            String sKey = sHTSFut.Substring(0, 3);
            for (int i = 0; i < listFut.Length; ++i)
            {
                if (listFut[i].StartsWith(sKey + ":")) //TXF:FITX[MM].TF
                {
                    // Dropping the key and colon leaves the template, e.g. "FITX[MM].TF".
                    String sCvtMode = listFut[i].Substring(4);
                    // Everything after the key, e.g. "A4" from "TXFA4", is passed on as the month
                    // code.
                    String sParam = sHTSFut.Substring(3);
                    // For example, "TXFA4" gives the template "FITX[MM].TF" and the code "A4"; 'A'
                    // becomes month "01", so the result is "FITX01.TF". Likewise, "RHFA4" uses
                    // "FIRH[MMY].TF" and returns "FIRH014.TF".
                    return sMVP_YM(sCvtMode, sParam);
                }
            }

            // A key that appears in no entry falls through to an empty result.
            return "";
        }

        /// <summary>
        /// Decodes the first character of a two-character code into a month and a call/put letter,
        /// then substitutes them into the template. Letters A to L give months 01 to 12 with "C",
        /// and letters M to X give months 01 to 12 with "P". The second character is used only by
        /// the [MMY] placeholder.
        /// </summary>
        public static String sMVP_YM(String sMVPMode, String sHTS_YM)
        {
            // Any code that is not exactly two characters long returns "" before the template is
            // examined. A null code throws here.
            if (sHTS_YM.Length != 2)
            {
                return "";
            }

            // These stay empty when the first character is outside A to X, including lowercase
            // letters. In that case a template such as "FITX[MM].TF" becomes "FITX.TF" instead of
            // producing an empty result.
            String sMM = "";
            String sC = "";

            // Each call letter pairs with the put letter twelve positions later in the alphabet;
            // for example, 'C' and 'O' both give month "03".
            switch (sHTS_YM[0])
            {
                case 'A':
                    sC = "C";
                    sMM = "01";
                    break;
                case 'M':
                    sC = "P";
                    sMM = "01";
                    break;

                case 'B':
                    sC = "C";
                    sMM = "02";
                    break;
                case 'N':
                    sC = "P";
                    sMM = "02";
                    break;

                case 'C':
                    sC = "C";
                    sMM = "03";
                    break;
                case 'O':
                    sC = "P";
                    sMM = "03";
                    break;

                case 'D':
                    sC = "C";
                    sMM = "04";
                    break;
                case 'P':
                    sC = "P";
                    sMM = "04";
                    break;

                case 'E':
                    sC = "C";
                    sMM = "05";
                    break;
                case 'Q':
                    sC = "P";
                    sMM = "05";
                    break;

                case 'F':
                    sC = "C";
                    sMM = "06";
                    break;
                case 'R':
                    sC = "P";
                    sMM = "06";
                    break;

                case 'G':
                    sC = "C";
                    sMM = "07";
                    break;
                case 'S':
                    sC = "P";
                    sMM = "07";
                    break;

                case 'H':
                    sC = "C";
                    sMM = "08";
                    break;
                case 'T':
                    sC = "P";
                    sMM = "08";
                    break;

                case 'I':
                    sC = "C";
                    sMM = "09";
                    break;
                case 'U':
                    sC = "P";
                    sMM = "09";
                    break;

                case 'J':
                    sC = "C";
                    sMM = "10";
                    break;
                case 'V':
                    sC = "P";
                    sMM = "10";
                    break;

                case 'K':
                    sC = "C";
                    sMM = "11";
                    break;
                case 'W':
                    sC = "P";
                    sMM = "11";
                    break;

                case 'L':
                    sC = "C";
                    sMM = "12";
                    break;
                case 'X':
                    sC = "P";
                    sMM = "12";
                    break;
            } //switch

            String sRet = "";

            // Only the first month placeholder found is replaced. "[MMY]" does not contain "[MM]"
            // as a substring, so an [MMY] template reaches the second branch.
            if (sMVPMode.Contains("[MM]"))
            {
                sRet = sMVPMode.Replace("[MM]", sMM);
            }
            else if (sMVPMode.Contains("[MMY]"))
            {
                // For example, month "06" from 'F' and a second character '5' put "065" in place
                // of [MMY].
                sRet = sMVPMode.Replace("[MMY]", String.Format("{0}{1}", sMM, sHTS_YM[1]));
            }

            // [CP] receives "C" or "P". If no month placeholder was present, sRet is still empty,
            // so the replacement starts from the raw template; otherwise it works on the already
            // filled string so that both substitutions are kept.
            if(sMVPMode.Contains("[CP]"))
            {
                if(sRet.Equals(""))
                {
                    sRet = sMVPMode.Replace("[CP]", sC);
                }
                else
                {
                    sRet = sRet.Replace("[CP]", sC);
                }
            }
            // A template with none of the three placeholders returns "", which is how an entry
            // like "TAX:" in listFut produces no result.
            return sRet;
        }
    }

    /// <summary>
    /// Thin wrapper over the Win32 private profile functions for a single INI file named by its
    /// path. It holds no unmanaged handles. The dispose pattern only records that disposal happened
    /// and does not block later calls.
    /// </summary>
    class ReadINI : IDisposable
    {
        //寫入INI檔
        [System.Runtime.InteropServices.DllImport("kernel32")]  //Win的kernel32函式庫
        private static extern long WritePrivateProfileString(
            string section,                                     // section
            string key,                                         // key
            string val,                                         // value
            string filePath);                                   // filepath
        //讀取INI
        [System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringW",
        SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern int GetPrivateProfileString(
            string section,                                     // section
            string key,                                         // key
            string def,                                         // default value
            string retVal,                                      // value
            int size,                                           // size of buffer
            string filePath);                                   // file path

        /// <summary>
        /// Set by Dispose(bool); its only job is to stop that method from running twice.
        /// </summary>
        private bool bDisposed = false;     //物件是否已丟棄，要實做IDisposed介面

        private string _FilePath = string.Empty;        //表示讀寫的INI檔路徑

        //建構式
        public ReadINI(String path)
        {
            _FilePath = path;
        }

        //解構式
        ~ReadINI()
        {
            // Runs only if Dispose() was never called, because Dispose() suppresses finalization.
            Dispose(false);
        }


        //IDisposed介面
        // call by obj.Dispose()
        /// <summary>
        /// 實作Dispose()
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Keeps the finalizer from running again after Dispose(true) has already run.
            GC.SuppressFinalize(this);    //Dispose()呼叫Dispose(true)
        }

        // call by ~object() destruction
        /// <summary>
        /// 實作解構式 Dispose(false)
        /// </summary>
        /// <param name="IsDisposing"></param>
        protected virtual void Dispose(bool IsDisposing)
        {
            // Repeated calls, whether from Dispose() or from the finalizer, return here. A derived
            // override should keep the same guard.
            if (bDisposed) return;

            bDisposed = true;
        }

        //屬性
        //INI檔路徑
        public String FilePath
        {
            get
            {
                // Reading this property never yields null, even after null is assigned. The API
                // calls below use the raw field, not this property.
                return (_FilePath == null ? string.Empty : _FilePath);
            }
            set
            {
                if (_FilePath != value)
                {
                    _FilePath = value;
                }
            }
        }

        //存取KeyValue by Section
        public void setKeyValue(String IN_Section, String IN_Key, string IN_Value)
        {
            // The API's return status is ignored, so a failed write raises nothing. Under Win32
            // rules, a null key deletes the whole section and a null value deletes the key.
            WritePrivateProfileString(IN_Section, IN_Key, IN_Value, _FilePath);
        }
        //from Section, Key get Value
        public string getKeyValue(String IN_Section, String IN_Key)
        {
            string temp = new string(' ', 1024);

            // The API copies at most 1024 characters, so longer values come back truncated. Trim
            // drops the space padding of the buffer and TrimEnd the null that ends the value.
            GetPrivateProfileString(IN_Section, IN_Key, "", temp, 1024, _FilePath);
            return temp.Trim().TrimEnd('\0');
        }

        //獲取指定標籤下的所有值
        public string getSectionValue(string IN_Section)
        {
            string temp = new string(' ', 1024);
            // Passing null as the key asks the API for all key names in the section rather than
            // one value. The names come back separated by null characters inside the
            // 1024-character buffer.
            GetPrivateProfileString(IN_Section, null, "", temp, 1024, _FilePath);
            // Trim removes the space padding but not null characters, so the separators between
            // key names stay in the result.
            return temp.Trim();
        }

        /// <summary>
        /// Unlike the two-argument overload, this one returns DefaultValue for a missing key or an
        /// empty value. It can do so because the API is given "" as its own default and then
        /// reports a length of 0.
        /// </summary>
        public string getKeyValue(string Section, string Key, string DefaultValue)
        {
            try
            {
                string tmpStr = new string(' ', 1024);
                int nLen = GetPrivateProfileString(Section, Key, "", tmpStr, 1024, _FilePath);
                return nLen > 0 ? tmpStr.Trim().TrimEnd('\0') : DefaultValue;
            }
            catch
            {
                // Any exception, such as the native library failing to load, yields an empty
                // string rather than DefaultValue.
                return string.Empty;
            }
        }

    }

    //--通常在List<T>, 或是ArrayList去做List
    public struct T_CustomGroup
    {
        public String sUUID;
        public String sGName;
        /// <summary>
        /// Because this is a struct, a copy duplicates sUUID and sGName but shares the same
        /// ArrayList, so stocks added through one copy are seen by every copy.
        /// </summary>
        public ArrayList listStocks;
    }
}
