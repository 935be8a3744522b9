/*
 * Synchronizes watch lists from an A+ install's per-user .ins file into the MVP SymbolList.xml
 * file. On load, a background worker checks the default install folders, fills the path labels and
 * lists the users found under the A+ "tab" folder; the browse buttons repeat this for a chosen
 * folder. The sync button disables the form and runs a second worker. That worker checks state,
 * asks for confirmation, and then either appends every A+ group as a new list or overwrites the
 * six system lists and appends the rest. Codes that cannot be converted are reported in the bottom
 * list box, and the completion handler re-enables the form and offers to start MVP.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;

namespace TransSymbolList {
    public partial class MainFrm : Form {
        /// <summary>
        /// Name of the selected A+ user, without folder or ".ins"; it is set only by
        /// comboUser_SelectedIndexChanged, and BgTrans_DoWork treats an empty value as an error.
        /// </summary>
        String sSelectUser = "";

        /// <summary>
        /// The A+ folder must contain a tab subfolder holding one .ins file per user for any users
        /// to be listed.
        /// </summary>
        String sHTSPath = "C:\\ESUNAP";            //A+路徑
        /// <summary>
        /// The MVP folder is expected to hold daqESUNAP.exe and User\Data\SymbolList.xml, whose
        /// paths are built from it by joining strings with backslashes.
        /// </summary>
        String sMVPPath = "C:\\ESUNMVP";           //MVP路徑

        /// <summary>
        /// Delegate signatures matching the three Update helpers, so each helper can pass itself to
        /// Control.Invoke and run again on the UI thread.
        /// </summary>
        private delegate void updateListUserCallBack(String sPath, String[] listU);
        private delegate void updateLabelTextCallBack(Label control, String text);
        private delegate void updateListMsgCallBack(String sMsg);

        public MainFrm() {
            InitializeComponent();
        }

        /// <summary>
        /// Starts the startup scan on a worker thread; no completion handler is attached, so its
        /// only effects are the label and combo updates it marshals back.
        /// </summary>
        private void MainFrm_Load(object sender, EventArgs e) {
            BackgroundWorker bgWorker = new BackgroundWorker();
            bgWorker.DoWork += new DoWorkEventHandler(BgWork_DoWork);
            bgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs off the UI thread, so all control changes go through the Update helpers. A missing
        /// default folder leaves its label blank and, for A+, the user list empty until a folder is
        /// chosen.
        /// </summary>
        private void BgWork_DoWork(object sender, DoWorkEventArgs e) {
            if (Directory.Exists(sHTSPath)) {
                UpdateLabelText(lbHTSPath, sHTSPath);

                vShowHTSUser(sHTSPath);
            }

            if (Directory.Exists(sMVPPath)) {
                UpdateLabelText(lbMVPPath, sMVPPath);
            }
        }

        /// <summary>
        /// Lists the *.ins files in the tab subfolder, or passes an empty array when it does not
        /// exist, so the combo is cleared rather than left with users from a previous folder.
        /// </summary>
        void vShowHTSUser(String sPath) {
            String sTab = Path.Combine(sPath, "tab");

            String[] listHTSUser = Directory.Exists(sTab) ? Directory.GetFiles(sTab, "*.ins") : new String[0];

            UpdateHTSUser(sTab, listHTSUser);
        }

        /// <summary>
        /// When called from a worker thread, it wraps itself in a delegate and calls Invoke, which
        /// blocks until the UI thread has run the same method again and taken the else branch. Any
        /// exception raised on either path is swallowed.
        /// </summary>
        private void UpdateLabelText(Label control, string text) {
            try {
                if (control.InvokeRequired) {
                    updateLabelTextCallBack callback = new
                    updateLabelTextCallBack(UpdateLabelText);

                    control.Invoke(callback, new object[] { control, text });
                } else {
                    control.Text = text;
                }

            }
            catch {
            }
            finally {
            }
        }

        /// <summary>
        /// Same marshalling as UpdateLabelText; the else branch appends the message and selects it,
        /// so the list box scrolls to the newest entry.
        /// </summary>
        private void UpdateListMsg(string text) {
            try {
                if (listUnTrans.InvokeRequired) {
                    updateListMsgCallBack callback = new
                    updateListMsgCallBack(UpdateListMsg);

                    listUnTrans.Invoke(callback, new object[] { text });
                } else {
                    listUnTrans.Items.Add(text);
                    listUnTrans.SelectedIndex = listUnTrans.Items.Count - 1;
                }

            }
            catch {
            }
            finally {
            }
        }

        /// <summary>
        /// Rebuilds the user combo on the UI thread from full file paths; exceptions are swallowed
        /// as in the other helpers.
        /// </summary>
        private void UpdateHTSUser(String sPath, String[] listU) {
            try {
                if (comboUser.InvokeRequired) {
                    updateListUserCallBack callback = new
                    updateListUserCallBack(UpdateHTSUser);

                    comboUser.Invoke(callback, new object[] { sPath, listU });
                } else {
                    comboUser.Items.Clear();
                    for (int i = 0; i < listU.Length; i++) {
                        // Files ending in "_ES.ins" are not offered as users.
                        if (listU[i].EndsWith("_ES.ins"))
                            continue;

                        // Strips the folder prefix and the extension, so "C:\ESUNAP\tab\abc.ins"
                        // with sPath "C:\ESUNAP\tab" becomes "abc". Replace removes every ".ins"
                        // occurrence, not only the trailing one.
                        String item = listU[i].Replace(sPath + Path.DirectorySeparatorChar, "");
                        item = item.Replace(".ins", "");

                        comboUser.Items.Add(item);
                    }

                    // Selecting the first user raises SelectedIndexChanged, which is what sets
                    // sSelectUser after a scan.
                    if (comboUser.Items.Count > 0) {
                        comboUser.SelectedIndex = 0;
                    }
                }
            }
            catch {
            }
            finally {
            }
        }

        /// <summary>
        /// Runs on the UI thread, so the helpers take their direct branch here. A new A+ folder
        /// also refreshes the user list, while cancelling the dialog leaves the path and users
        /// unchanged.
        /// </summary>
        private void btnHTSPath_Click(object sender, EventArgs e) {
            fbDialog.SelectedPath = sHTSPath;
            if (fbDialog.ShowDialog() == DialogResult.OK) {
                sHTSPath = fbDialog.SelectedPath;

                UpdateLabelText(lbHTSPath, sHTSPath);
                vShowHTSUser(sHTSPath);
            }
        }

        /// <summary>
        /// Only the path and label change; the MVP folder is not checked for the executable or the
        /// XML file until sync time.
        /// </summary>
        private void btnMVPPath_Click(object sender, EventArgs e) {
            fbDialog.SelectedPath = sMVPPath;
            if (fbDialog.ShowDialog() == DialogResult.OK) {
                sMVPPath = fbDialog.SelectedPath;

                UpdateLabelText(lbMVPPath, sMVPPath);
            }
        }

        /// <summary>
        /// The form stays disabled until BgTrans_RunWorkerCompleted runs, so a second sync cannot
        /// be started while the first is still writing the XML file.
        /// </summary>
        private void btnTrans_Click(object sender, EventArgs e) {
            this.Enabled = false;

            BackgroundWorker bgWorker = new BackgroundWorker();
            bgWorker.DoWork += new DoWorkEventHandler(BgTrans_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgTrans_RunWorkerCompleted);
            bgWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the UI thread after BgTrans_DoWork ends. An exception thrown in DoWork arrives
        /// as e.Error and is shown. Setting e.Cancel in DoWork, after failed checks or a declined
        /// warning, makes e.Cancelled true, so no message appears. On success, choosing OK starts
        /// daqESUNAP.exe from the MVP folder.
        /// </summary>
        private void BgTrans_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            this.Enabled = true;

            String sCompleteMsg = "";

            // The message is chosen from the radio state at completion time.
            if (radioCoverSys.Checked) {
                sCompleteMsg = "自選股覆蓋完成，請登入MVP修改自選股群組名稱，立即啟動玉山MVP?";
            } else {
                sCompleteMsg = "自選股同步完成，立即啟動玉山MVP?";
            }

            if (e.Error != null) {
                MessageBox.Show("自選股同步失敗：" + e.Error.Message, "提示");
            } else if (!e.Cancelled) {
                if (MessageBox.Show(sCompleteMsg, "提示", MessageBoxButtons.OKCancel) == DialogResult.OK) {
                    System.Diagnostics.Process.Start(sMVPPath + "\\daqESUNAP.exe");
                }
            }
        }

        /// <summary>
        /// Worker-thread body of the sync: it checks preconditions, asks for confirmation, builds
        /// the .ins path and hands it to one of the two writers. Exceptions thrown here reach the
        /// completion handler as e.Error.
        /// </summary>
        private void BgTrans_DoWork(object sender, DoWorkEventArgs e) {

            //檢查玉山MVP是否關閉
            Process [] pMVP = Process.GetProcessesByName("daqESUNAP");

            // Each failed check is appended on its own line, so MVP running together with no users
            // listed shows both lines in one message box before cancelling.
            String sErrMsg = "";
            if (pMVP.Length != 0) {
                sErrMsg = "同步前，請先關閉玉山MVP";
            }

            if (comboUser.Items.Count == 0) {
                if (sErrMsg.Length > 0) sErrMsg += "\n";
                sErrMsg += "無可同步之用戶自選股群組";
            }

            if (sSelectUser.Equals("")) {
                if (sErrMsg.Length > 0) sErrMsg += "\n";
                sErrMsg += "請選擇欲同步之用戶自選股";
            }

            if (sErrMsg.Length > 0) {
                MessageBox.Show(sErrMsg, "提示");
                e.Cancel = true;
                return;
            }

            // The radio buttons pick the mode: "Custom" routes to vMakeCustomGroup, and anything
            // else, including neither button checked, routes to vCoverSystemGroup.
            String sTransType = "";
            String sWarnMsg = "";
            if (radGroupCopy.Checked) {
                sTransType = "Custom";
                sWarnMsg = "將產生相對應自選群組";
            } else if (radioCoverSys.Checked) {
                sTransType = "SYS";
                sWarnMsg = "將覆蓋至系統群組，超過六組會產生新群組";
            }

            // Choosing Cancel here stops before either file is touched.
            if (MessageBox.Show(sWarnMsg, "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel) {
                e.Cancel = true;
                return;
            }

            // Example: A+ folder C:\ESUNAP and user abc give C:\ESUNAP\tab\abc.ins.
            String sHTSFile = String.Format("{0}\\tab\\{1}.ins", sHTSPath, sSelectUser);

            if (sTransType.Equals("Custom")) {
                vMakeCustomGroup(sHTSFile);
            } else {
                vCoverSystemGroup(sHTSFile);
            }
        }

        /// <summary>
        /// Keeps every existing MVP list and appends one new List element per A+ group. Groups are
        /// first read and converted into a SortedList, then written to the XML file in key order.
        /// </summary>
        void vMakeCustomGroup(String sHTSFile) {

            // Keyed by the group's key name, so output order is sorted rather than INI order, and
            // a repeated key keeps only the last group.
            SortedList listTransFolder = new SortedList();
            using (ReadINI iniRead = new ReadINI(sHTSFile)) {
                //取得群組列表
                String [] listFolder = iniRead.getSectionValue("FOLDER").TrimEnd('\0').Split('\0');

                // Empty names come from consecutive NUL separators and are skipped. For each
                // group, the FOLDER entry is split on ';' and its first field is used as the
                // display name.
                for (int iF = 0; iF < listFolder.Length; iF++) {
                    if (listFolder[iF].Length == 0) continue;

                    String [] listFInfo = iniRead.getKeyValue("FOLDER", listFolder[iF]).Split(';');

                    //取得股票群組內容
                    String [] listCode = iniRead.getSectionValue(listFolder[iF]).TrimEnd('\0').Split('\0');

                    // Each group gets a fresh lowercase GUID as its ID and keeps its A+ display
                    // name.
                    T_CustomGroup rgData = new T_CustomGroup();
                    rgData.listStocks = new ArrayList();

                    if (listCode.Length != 0) {
                        rgData.sUUID = Guid.NewGuid().ToString();
                        rgData.sGName = listFInfo[0];
                    }

                    for (int iC = 0; iC < listCode.Length; iC++) {

                        String sTransCode = "";

                        if (listCode[iC].Length == 0) continue;

                        // Each item value is split on ':'. The first field is the A+ code, and the
                        // second field, up to ';', is the name shown when the code cannot be
                        // converted.
                        String [] listCInfo = iniRead.getKeyValue(listFolder[iF], listCode[iC]).Split(':');
                        String sCode = listCInfo[0];

                        // Three-character codes are treated as indexes and looked up; a leading
                        // digit marks a listed stock, so "2330" becomes "2330.TW"; all other codes
                        // are tried as futures or options. Only codes in the final else branch are
                        // ever reported as not converted.
                        if (sCode.Length == 3) {
                            //指數
                            sTransCode = Map.sFindIdx(sCode);
                        } else if (sCode[0] >= '0' && sCode[0] <= '9') {
                            sTransCode = sCode + ".TW";
                        } else {
                            Boolean isTransed = false;
                            if (sCode.Length > 3) {
                                // A third character 'F' marks a future. A direct lookup is tried
                                // first. If it returns an empty string, the template "FI" + the
                                // first three characters + "[MM].TF" is filled by Map.sMVP_YM with
                                // the rest of the code, and an empty result again means not
                                // converted.
                                if (sCode[2] == 'F') {

                                    String sTestTrans = Map.sFindFut(sCode);
                                    if (!sTestTrans.Equals("")) {
                                        sTransCode = sTestTrans;
                                        isTransed = true;
                                    } else { //直接轉換
                                        String sType = sCode.Substring(0, 3);

                                        String sFutTF = String.Format("FI{0}[MM].TF", sType);
                                        sFutTF = Map.sMVP_YM(sFutTF, sCode.Substring(3));

                                        if (!sFutTF.Equals("")) {
                                            sTransCode = sFutTF;
                                            isTransed = true;
                                        }
                                    }
                                } else if ((sCode[2] == 'O' || (sCode[2] >= '1' && sCode[2] <= '9')) && sCode.Length >= 8) {
                                    // Layout assumed: 3-character type, 5-digit strike, month part
                                    // from index 8; shorter codes are listed as not converted. The
                                    // strike 09000 trims to 9000.
                                    String sType = sCode.Substring(0, 3);
                                    String sStrike = sCode.Substring(3, 5);
                                    sStrike = sStrike.TrimStart('0');
                                    String sOYM = sCode.Substring(8);
                                    String sOptTF = "";
                                    // RHO and RTO use a month-and-year placeholder, other option
                                    // types only a month. Both templates carry a call/put
                                    // placeholder and the trimmed strike, so type TXO with strike
                                    // 9000 gives "TXO[MM][CP]9000.TF" before filling.
                                    if (sType.Equals("RHO") || sType.Equals("RTO")) {
                                        sOptTF = String.Format("{0}[MMY][CP]{1}.TF", sType, sStrike);
                                    } else {
                                        sOptTF = String.Format("{0}[MM][CP]{1}.TF", sType, sStrike);
                                    }

                                    sOptTF = Map.sMVP_YM(sOptTF, sOYM);

                                    if (!sOptTF.Equals("")) {
                                        sTransCode = sOptTF;
                                        isTransed = true;
                                    }
                                }
                            }

                            // Reports the group name and item name, joined by ':', to the bottom
                            // list box through the UI-thread helper.
                            if (!isTransed) {
                                String sUnTransCode = listCInfo[1].Split(';')[0];
                                UpdateListMsg(listFInfo[0] + ":" + sUnTransCode);
                            }
                        }

                        // Only converted codes are kept, so a group can end up with an empty list.
                        if (sTransCode.Length > 0) {
                            rgData.listStocks.Add(sTransCode);
                        }
                    }

                    listTransFolder[listFolder[iF]] = rgData;
                }
            }

            // If the file does not exist, a default document with six system lists is built in
            // memory and saved at the end. Saving throws if the User\Data folder itself is
            // missing, and that error reaches the completion handler.
            String sMVPCustFile = String.Format("{0}\\User\\Data\\SymbolList.xml", sMVPPath);

            XmlDocument xmlDoc = new XmlDocument();
            if (!File.Exists(sMVPCustFile)) {
                String sXml = "";
                sXml += "<?xml version=\"1.0\" encoding=\"big5\"?>";
                sXml += "<Result>";
                sXml += "<SymbolList DefaultIdx=\"0\">";
                sXml += "<List ID=\"XQSYSLIST1\" Name=\"自選一\" Value=\"2884.TW\" Flag=\"1\" />";
                sXml += "<List ID=\"XQSYSLIST2\" Name=\"自選二\" Value=\"2884.TW\" Flag=\"1\" />";
                sXml += "<List ID=\"XQSYSLIST3\" Name=\"自選三\" Value=\"2884.TW\" Flag=\"1\" />";
                sXml += "<List ID=\"XQSYSLIST4\" Name=\"自選四\" Value=\"2884.TW\" Flag=\"1\" />";
                sXml += "<List ID=\"XQSYSLIST5\" Name=\"自選五\" Value=\"2884.TW\" Flag=\"1\" />";
                sXml += "<List ID=\"XQSYSLIST6\" Name=\"自選六\" Value=\"2884.TW\" Flag=\"1\" />";
                sXml += "</SymbolList>";
                sXml += "</Result>";

                xmlDoc.LoadXml(sXml);
            } else
                xmlDoc.Load(sMVPCustFile);

            // Without a SymbolList element nothing is written and the method returns normally,
            // which the completion handler still reports as success.
            XmlNodeList nodeList = xmlDoc.GetElementsByTagName("SymbolList");

            if (nodeList.Count == 0)
                return;

            foreach (String sKey in listTransFolder.Keys) {
                T_CustomGroup rgCData = (T_CustomGroup)listTransFolder[sKey];

                // New lists in this mode get ID, Name and Value attributes but no Flag attribute.
                XmlNode node = nodeList[0].AppendChild(xmlDoc.CreateElement("List"));

                XmlAttribute attrId = xmlDoc.CreateAttribute("ID");
                attrId.Value = rgCData.sUUID;
                node.Attributes.Append(attrId);

                XmlAttribute attrName = xmlDoc.CreateAttribute("Name");
                attrName.Value = replaceWords(rgCData.sGName);
                node.Attributes.Append(attrName);

                // Codes are joined with commas, so 2330.TW and 2317.TW give "2330.TW,2317.TW"; an
                // empty group gives an empty Value.
                String sVal = "";
                for (int iL = 0; iL < rgCData.listStocks.Count; iL++) {
                    if (sVal.Length > 0)
                        sVal += ",";

                    sVal += rgCData.listStocks[iL];
                }

                XmlAttribute attrV = xmlDoc.CreateAttribute("Value");
                attrV.Value = sVal;
                node.Attributes.Append(attrV);
            }

            xmlDoc.Save(sMVPCustFile);
        }

        /// <summary>
        /// Overwrites the six system lists with the first six non-empty A+ groups in INI order and
        /// appends any further groups as new lists, leaving other MVP lists untouched. Reading and
        /// code conversion match vMakeCustomGroup; only ID assignment and writing differ.
        /// </summary>
        void vCoverSystemGroup(String sHTSFile) {
            SortedList listTransFolder = new SortedList();
            using (ReadINI iniRead = new ReadINI(sHTSFile)) {
                //取得群組列表
                String[] listFolder = iniRead.getSectionValue("FOLDER").TrimEnd('\0').Split('\0');

                // Counts non-empty group names in INI order; this count, not the sorted key order,
                // decides which groups become system lists.
                int iCustCount = 0;
                for (int iF = 0; iF < listFolder.Length; iF++) {
                    if (listFolder[iF].Length == 0) continue;

                    iCustCount++;

                    String[] listFInfo = iniRead.getKeyValue("FOLDER", listFolder[iF]).Split(';');

                    //取得股票群組內容
                    String[] listCode = iniRead.getSectionValue(listFolder[iF]).TrimEnd('\0').Split('\0');

                    T_CustomGroup rgData = new T_CustomGroup();
                    rgData.listStocks = new ArrayList();

                    if (listCode.Length != 0) {
                        // Groups 1 to 6 map to XQSYSLIST1 to XQSYSLIST6 with no name, since their
                        // existing MVP names are kept. The 7th and later groups get an uppercase
                        // GUID and their A+ name, so eight groups fill all six system lists and
                        // append two.
                        if (iCustCount <= 6) {
                            rgData.sUUID = String.Format("XQSYSLIST{0}", iCustCount);
                            rgData.sGName = "";
                        } else {
                            rgData.sUUID = Guid.NewGuid().ToString().ToUpper();
                            rgData.sGName = listFInfo[0];
                        }
                    }

                    for (int iC = 0; iC < listCode.Length; iC++) {

                        String sTransCode = "";

                        if (listCode[iC].Length == 0) continue;

                        String[] listCInfo = iniRead.getKeyValue(listFolder[iF], listCode[iC]).Split(':');
                        String sCode = listCInfo[0];

                        if (sCode.Length == 3) {
                            //指數
                            sTransCode = Map.sFindIdx(sCode);
                        } else if (sCode[0] >= '0' && sCode[0] <= '9') {
                            sTransCode = sCode + ".TW";
                        } else {
                            Boolean isTransed = false;
                            if (sCode.Length > 3) {
                                if (sCode[2] == 'F') {

                                    String sTestTrans = Map.sFindFut(sCode);
                                    if (!sTestTrans.Equals("")) {
                                        sTransCode = sTestTrans;
                                        isTransed = true;
                                    } else { //直接轉換
                                        String sType = sCode.Substring(0, 3);

                                        String sFutTF = String.Format("FI{0}[MM].TF", sType);
                                        sFutTF = Map.sMVP_YM(sFutTF, sCode.Substring(3));

                                        if (!sFutTF.Equals("")) {
                                            sTransCode = sFutTF;
                                            isTransed = true;
                                        }
                                    }
                                } else if ((sCode[2] == 'O' || (sCode[2] >= '1' && sCode[2] <= '9')) && sCode.Length >= 8) {
                                    String sType = sCode.Substring(0, 3);
                                    String sStrike = sCode.Substring(3, 5);
                                    sStrike = sStrike.TrimStart('0');
                                    String sOYM = sCode.Substring(8);
                                    String sOptTF = "";
                                    if (sType.Equals("RHO") || sType.Equals("RTO")) {
                                        sOptTF = String.Format("{0}[MMY][CP]{1}.TF", sType, sStrike);
                                    } else {
                                        sOptTF = String.Format("{0}[MM][CP]{1}.TF", sType, sStrike);
                                    }

                                    sOptTF = Map.sMVP_YM(sOptTF, sOYM);

                                    if (!sOptTF.Equals("")) {
                                        sTransCode = sOptTF;
                                        isTransed = true;
                                    }
                                }
                            }

                            if (!isTransed) {
                                String sUnTransCode = listCInfo[1].Split(';')[0];
                                UpdateListMsg(listFInfo[0] + ":" + sUnTransCode);
                            }
                        }

                        if (sTransCode.Length > 0) {
                            rgData.listStocks.Add(sTransCode);
                        }
                    }

                    listTransFolder[listFolder[iF]] = rgData;
                }
            }

            String sMVPCustFile = String.Format("{0}\\User\\Data\\SymbolList.xml", sMVPPath);

            XmlDocument xmlDoc = new XmlDocument();
            if (!File.Exists(sMVPCustFile)) {
                String sXml = "";
                sXml += "<?xml version=\"1.0\" encoding=\"big5\"?>";
                sXml += "<Result>";
                sXml += "<SymbolList DefaultIdx=\"0\">";
                sXml += "<List ID=\"XQSYSLIST1\" Name=\"自選一\" Value=\"2884.TW\" Flag=\"1\" />";
                sXml += "<List ID=\"XQSYSLIST2\" Name=\"自選二\" Value=\"2884.TW\" Flag=\"1\" />";
                sXml += "<List ID=\"XQSYSLIST3\" Name=\"自選三\" Value=\"2884.TW\" Flag=\"1\" />";
                sXml += "<List ID=\"XQSYSLIST4\" Name=\"自選四\" Value=\"2884.TW\" Flag=\"1\" />";
                sXml += "<List ID=\"XQSYSLIST5\" Name=\"自選五\" Value=\"2884.TW\" Flag=\"1\" />";
                sXml += "<List ID=\"XQSYSLIST6\" Name=\"自選六\" Value=\"2884.TW\" Flag=\"1\" />";
                sXml += "</SymbolList>";
                sXml += "</Result>";

                xmlDoc.LoadXml(sXml);
            } else
                xmlDoc.Load(sMVPCustFile);

            XmlNodeList nodeList = xmlDoc.GetElementsByTagName("SymbolList");

            if (nodeList.Count == 0)
                return;

            foreach (String sKey in listTransFolder.Keys) {
                T_CustomGroup rgCData = (T_CustomGroup)listTransFolder[sKey];

                String sVal = "";
                for (int iL = 0; iL < rgCData.listStocks.Count; iL++) {
                    if (sVal.Length > 0)
                        sVal += ",";

                    sVal += rgCData.listStocks[iL];
                }

                //覆蓋系統群組
                if (rgCData.sUUID.Contains("XQSYSLIST")) {
                    foreach (XmlNode node in nodeList[0].ChildNodes) {
                        if (node.Attributes["ID"].InnerText.Equals(rgCData.sUUID)) {
                            node.Attributes["Value"].InnerText = sVal;
                            break;
                        }
                    }

                    continue;
                }

                //其他群組,新增群組
                XmlNode nodeC = nodeList[0].AppendChild(xmlDoc.CreateElement("List"));

                XmlAttribute attrId = xmlDoc.CreateAttribute("ID");
                attrId.Value = rgCData.sUUID;
                nodeC.Attributes.Append(attrId);

                XmlAttribute attrName = xmlDoc.CreateAttribute("Name");
                attrName.Value = replaceWords(rgCData.sGName);
                nodeC.Attributes.Append(attrName);

                XmlAttribute attrV = xmlDoc.CreateAttribute("Value");
                attrV.Value = sVal;
                nodeC.Attributes.Append(attrV);

                // Appended lists get Flag "0", while the default system lists carry "1".
                XmlAttribute attrFlag = xmlDoc.CreateAttribute("Flag");
                attrFlag.Value = "0";
                nodeC.Attributes.Append(attrFlag);
            }

            xmlDoc.Save(sMVPCustFile);
        }

        /// <summary>
        /// Replaces each of &amp; &lt; &gt; \ / ' and " with a space, so group names carry none of
        /// them into the XML; "A&amp;B" becomes "A B".
        /// </summary>
        private String replaceWords(String str) {
            str = str.Replace("&", " ");
            str = str.Replace("<", " ");
            str = str.Replace(">", " ");
            str = str.Replace("\\", " ");
            str = str.Replace("/", " ");
            str = str.Replace("'", " ");
            str = str.Replace("\"", " ");

            return str;
        }

        /// <summary>
        /// Stores the chosen user's name for BgTrans_DoWork. It runs on the UI thread, including
        /// when UpdateHTSUser selects index 0.
        /// </summary>
        private void comboUser_SelectedIndexChanged(object sender, EventArgs e) {
            sSelectUser = comboUser.SelectedItem.ToString();
        }
    }
}
