// Core jobs: the table tool's output loaded by TableMgr (3), the session and user stores (6); and
// the rules they rest on.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

public class CoreTests
{
    [Fact]
    public void The_table_tool_makes_a_table_that_TableMgr_loads()
    {
        TestWorld.Fresh();
        // A fresh folder per run under the temp path, with Tables for the tool's input and
        // Resources/11_table for the loader, so no run reads another run's files.
        string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(data, "Tables"));
        Directory.CreateDirectory(Path.Combine(data, "Resources", "11_table"));
        // A header and two rows; the second row's value [0:1] is what the checks below look for in
        // the written and the loaded table.
        File.WriteAllText(Path.Combine(data, "Tables", "ItemDropBox_Info.csv"), "Index,ItemDropRate_Index\n0,[0]\n1,[0:1]\n");
        string old = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
        // The finally block puts back the old value even when an assertion fails, so later tests
        // see it unchanged.
        Environment.SetEnvironmentVariable("UNITY_DATA_PATH", data);
        try
        {
            CSVTool tool = new GameObject("CSVTool").AddComponent<CSVTool>();
            tool._Path = "/Tables/";
            // The tool gets TableMgr's private key by reflection, so it writes with the same key
            // the loader reads with.
            tool._Key = (string)typeof(TableMgr).GetField("TABLE_CRYPT_KEY", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            tool._Input = tool.gameObject.AddComponent<UIInput>();
            tool._Input.value = "ItemDropBox_Info";
            tool._OKPopup = new GameObject("OK");
            tool.Click_Crypt();

            string[] lines = File.ReadAllLines(Path.Combine(data, "Resources", "11_table", "ItemDropBox_Info.csv"));
            // Three lines, header and two rows, with [0:1] nowhere in them: the tool kept the row
            // count but did not write the values as plain text.
            Assert.Equal(3, lines.Length);
            Assert.DoesNotContain(lines, l => l.Contains("[0:1]"));
            Assert.True(tool._OKPopup.activeSelf);

            // Cleared first so the count of 2 holds only rows loaded from this file; reading back
            // [0:1] shows the loader undoes what the tool wrote.
            TableMgr.itemDropBox.Clear();
            TableMgr.LoadItemDropBox(true);
            Assert.Equal(2, TableMgr.itemDropBox.Count);
            Assert.Equal("[0:1]", TableMgr.itemDropBox[1]._ItemDropRate_Index);
        }
        finally
        {
            Environment.SetEnvironmentVariable("UNITY_DATA_PATH", old);
        }
    }

    [Fact]
    public void Session_and_user_stores_keep_one_value_per_name()
    {
        TestWorld.Fresh();
        SessionMgr.Instance.AddSession("nick", "a");
        SessionMgr.Instance.AddSession("nick", "b");
        // Adding nick twice keeps the later value b and a single entry in keys; after removal the
        // lookup gives null.
        Assert.Equal("b", SessionMgr.Instance.GetSessionStr("nick"));
        Assert.Single(SessionMgr.Instance.keys, k => k == "nick");
        SessionMgr.Instance.RemoveSession("nick");
        Assert.Null(SessionMgr.Instance.GetSessionStr("nick"));

        UserDataMgr user = new UserDataMgr();
        user.SetData("gold", "1");
        user.SetData("gold", "2");
        Assert.Equal("2", user.GetDataStr("gold"));
        user.RemoveData("gold");
        Assert.False(user.GetField("gold"));
        Assert.Null(user.GetDataStr("gold"));
    }

    [Fact]
    public void Research_counts_keep_both_nibbles()
    {
        TestWorld.Fresh();
        byte b = 0;
        // SetHigh 15, SetLow 9, then SetHigh 4 must give 0x49: the second SetHigh replaces the
        // high nibble instead of adding bits to it (15 | 4 would stay 15), and the low 9 survives
        // both.
        Nibble.SetHigh(15, ref b);
        Nibble.SetLow(9, ref b);
        Nibble.SetHigh(4, ref b);
        Assert.Equal(new[] { 4, 9 }, new[] { Nibble.GetHigh(b), Nibble.GetLow(b) });
        Constant.Instance.data[0] = b;
        // ResetUpInfo(0) must bring the count for index 0 to zero even with both nibbles of
        // data[0] set.
        Constant.Instance.ResetUpInfo(0);
        Assert.Equal(0, Constant.Instance.UserGetUPInfoCnt(0));
    }

    [Fact]
    public void Shuffles_give_each_caller_its_range()
    {
        // ChooseReward asks for [5, 10] with an exclusive end, LabPopup for its bounds + 1.
        for (int n = 0; n < 20; n++)
        {
            // Repeated 20 times because the order is random: each run must hold 5 to 10 once each,
            // with the end 11 left out, and 0 to 2 for an index shuffle.
            Assert.Equal(Enumerable.Range(5, 6), Shuffle.ShuffleData(5, 11).OrderBy(v => v));
            Assert.Equal(new[] { 0, 1, 2 }, Shuffle.ShuffleIndex(3).OrderBy(v => v));
        }
        // A range of one value gives just that value.
        Assert.Equal(new[] { 2 }, Shuffle.ShuffleData(2, 2 + 1));
    }
}
