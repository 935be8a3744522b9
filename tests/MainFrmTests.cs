/*
 * Exercises MainFrm's private jobs through reflection. The constructor points the form's sMVPPath
 * at a fresh temporary folder holding tab and User\Data. MakeIns writes .ins files under tab. Each
 * test then calls a private method and reads back the combo box, the list box or the
 * SymbolList.xml that LoadLists parses. xUnit builds a new instance for every test, so each test
 * gets its own form and folder, and Dispose removes both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using TransSymbolList;
using Xunit;

// Drives MainFrm's own jobs, reaching its private members by reflection; it needs an X display and
// MONO_IOMAP=all (see README), and reads the .ins files through the stand-in in stubs/.
public class MainFrmTests : IDisposable
{
    // A stock, an index, a listed future, an unknown future, an option and a code that cannot be
    // converted (its value without the trailing ";0"), with what the first five become.
    static readonly string[] Products = { "2330:台積電;0", "001:加權指數;0", "TXFC4:台指期;0", "ZZFA5:自訂期;0", "TXO09000C4:台指權;0", "ABCDE:不明" };
    /// <summary>
    /// The tests compare a List element's whole Value attribute against this string, so the order
    /// of the codes must follow Products.
    /// </summary>
    const string Converted = "2330.TW,TSE.TW,FITX03.TF,FIZZF01.TF,TXO03C9000.TF";

    readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
    readonly MainFrm frm = new MainFrm();

    public MainFrmTests()
    {
        Directory.CreateDirectory(Path.Combine(dir, "tab"));
        Directory.CreateDirectory(Path.Combine(dir, "User", "Data"));
        // The SymbolList.xml that the tests seed and read sits under this folder's User\Data, so
        // the path must be set before any private method runs.
        typeof(MainFrm).GetField("sMVPPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, dir);
    }

    public void Dispose()
    {
        frm.Dispose();
        // Recursive, so the .ins files and the XML that a test leaves behind go too.
        Directory.Delete(dir, true);
    }

    object Get(string name)
    {
        // An unknown name makes GetField return null, so a misspelt field fails here with a
        // NullReferenceException.
        return typeof(MainFrm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
    }

    void Call(string name, params object[] args)
    {
        // Invoke wraps any exception the method throws in a TargetInvocationException.
        typeof(MainFrm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, args);
    }

    // Writes tab/<user>.ins with one folder a name, each holding every product; returns its path
    // as the program builds it.
    string MakeIns(string user, params string[] folderNames)
    {
        StringBuilder ins = new StringBuilder("[FOLDER]\r\n");
        for (int i = 0; i < folderNames.Length; i++)
            ins.AppendFormat("F{0}={1};0\r\n", i + 1, folderNames[i]);
        for (int i = 0; i < folderNames.Length; i++) {
            ins.AppendFormat("[F{0}]\r\n", i + 1);
            for (int j = 0; j < Products.Length; j++)
                ins.AppendFormat("{0}={1}\r\n", j + 1, Products[j]);
        }
        File.WriteAllText(Path.Combine(dir, "tab", user + ".ins"), ins.ToString());
        return String.Format("{0}\\tab\\{1}.ins", dir, user);
    }

    List<XmlElement> LoadLists()
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(Path.Combine(dir, "User", "Data", "SymbolList.xml"));
        // Elements come back in document order, which lets the tests index the lists by position.
        return xmlDoc.GetElementsByTagName("List").Cast<XmlElement>().ToList();
    }

    [Fact]
    public void ShowHTSUserListsUsersWithoutTheirESFiles()
    {
        MakeIns("ALICE");
        MakeIns("BOB");
        // BOB_ES.ins is the one file expected to be left out of the user list.
        MakeIns("BOB_ES");

        Call("vShowHTSUser", dir);

        ComboBox comboUser = (ComboBox)Get("comboUser");
        // The items are sorted before comparing, so the test does not depend on the order of the
        // directory listing.
        Assert.Equal(new[] { "ALICE", "BOB" }, comboUser.Items.Cast<string>().OrderBy(s => s));
        Assert.Equal(comboUser.Items[0], Get("sSelectUser"));

        // A folder without tab/ lists no users.
        Call("vShowHTSUser", Path.Combine(dir, "User"));
        Assert.Empty(comboUser.Items);
    }

    [Fact]
    public void TransCompletedReportsAFailedSyncWithoutOfferingTheLaunch()
    {
        // Closes each message box that opens, noting how many buttons it has.
        List<int> buttons = new List<int>();
        Timer timer = new Timer { Interval = 200 };
        timer.Tick += (s, e) => {
            // The main form is excluded, and ToList takes a copy first because closing a box
            // changes OpenForms while it is being enumerated.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != frm).ToList()) {
                buttons.Add(box.Controls.OfType<Button>().Count());
                box.Close();
            }
        };
        timer.Start();
        // The worker completed with an error and was not cancelled. The timer ticks inside the
        // message box's modal loop, which is what lets this call return.
        Call("BgTrans_RunWorkerCompleted", null, new RunWorkerCompletedEventArgs(null, new IOException("disk full"), false));
        timer.Stop();

        // Exactly one box opens, and it has a single button, so no yes/no launch prompt follows.
        Assert.Equal(new[] { 1 }, buttons);
    }

    [Fact]
    public void CoverSystemGroupFillsTheSixSystemListsAndAppendsTheRest()
    {
        // Seven folders are written: the first six fill XQSYSLIST1 to XQSYSLIST6, and the seventh
        // goes past them.
        Call("vCoverSystemGroup", MakeIns("ALICE", "一", "二", "三", "四", "五", "六", "七"));

        List<XmlElement> lists = LoadLists();
        Assert.Equal(7, lists.Count);
        for (int i = 0; i < 6; i++) {
            Assert.Equal("XQSYSLIST" + (i + 1), lists[i].GetAttribute("ID"));
            Assert.Equal(Converted, lists[i].GetAttribute("Value"));
        }
        Assert.Equal("七", lists[6].GetAttribute("Name"));
        Assert.Equal(Converted, lists[6].GetAttribute("Value"));
        Assert.Equal("0", lists[6].GetAttribute("Flag"));
        // A code that cannot be converted is reported as folder name, a colon, then the code.
        Assert.Contains("七:不明", ((ListBox)Get("listUnTrans")).Items.Cast<string>());
    }

    [Fact]
    public void MakeCustomGroupKeepsTheExistingListsAndAppendsEachFolder()
    {
        File.WriteAllText(Path.Combine(dir, "User", "Data", "SymbolList.xml"),
            "<?xml version=\"1.0\" encoding=\"big5\"?><Result><SymbolList DefaultIdx=\"0\">"
            + "<List ID=\"XQSYSLIST1\" Name=\"Mine\" Value=\"2884.TW\" Flag=\"1\" /></SymbolList></Result>");

        Call("vMakeCustomGroup", MakeIns("ALICE", "長期", "A&B/C"));

        List<XmlElement> lists = LoadLists();
        // The seeded list keeps its name and value, and in "A&B/C" both & and / become spaces.
        Assert.Equal(new[] { "Mine", "長期", "A B C" }, lists.Select(l => l.GetAttribute("Name")));
        Assert.Equal(new[] { "2884.TW", Converted, Converted }, lists.Select(l => l.GetAttribute("Value")));
        // Appended custom lists carry no Flag, unlike the one appended by vCoverSystemGroup.
        Assert.False(lists[2].HasAttribute("Flag"));
    }
}
