// Data helper: turns every plain table Assets/Tables/NAME.csv into the encrypted
// Assets/Resources/11_table/NAME.csv that TableMgr loads, through the game's own CSVTool
// (its _Path, _Key and _Input) under TableMgr's table key.
using System.IO;
using System.Reflection;
using UnityEngine;

public static class TableTool
{
    public static void CryptAll()
    {
        string key = (string)typeof(TableMgr).GetField("TABLE_CRYPT_KEY", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        Directory.CreateDirectory(Application.dataPath + "/Resources/11_table");

        GameObject go = new GameObject("CSVTool");
        CSVTool tool = go.AddComponent<CSVTool>();
        tool._Path = "/Tables/";
        tool._Key = key;
        tool._Input = go.AddComponent<UIInput>();
        tool._OKPopup = new GameObject("OKPopup");

        string[] files = Directory.GetFiles(Application.dataPath + "/Tables", "*.csv");
        System.Array.Sort(files, System.StringComparer.Ordinal);
        foreach (string file in files)
        {
            tool._Input.value = Path.GetFileNameWithoutExtension(file);
            tool.Click_Crypt();
            Debug.Log("TableTool : " + tool._Input.value);
        }

        Object.Destroy(tool._OKPopup);
        Object.Destroy(go);
    }
}
