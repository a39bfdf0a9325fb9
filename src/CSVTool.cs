/*
 * Reads the CSV named by the input field, AES-encrypts it line by line with _Key into the
 * Resources table folder under the same file name, then shows a confirmation popup that Click_OK
 * hides.
 */
using UnityEngine;
using System.IO;

public class CSVTool : MonoBehaviour
{
    public GameObject _OKPopup;

    public UIInput _Input;

    public string _Path;
    public string _Key;

    public void Click_Crypt()
    {
        using (StreamReader _Read = new StreamReader(Application.dataPath + _Path + _Input.value + ".csv"))
        using (StreamWriter _Write = new StreamWriter(Application.dataPath + "/Resources/11_table/" + _Input.value + ".csv"))
        {
            while (true)
            {
                string _Line = _Read.ReadLine();

                if (_Line == null)
                    break;
               
                // Each line is encrypted on its own, so the output keeps one ciphertext line per
                // source line.
                _Write.WriteLine(CryptUtil.AESEncryptString(_Line, _Key));
            }
        }

        _OKPopup.SetActive(true);
    }

    public void Click_OK()
    {
        _OKPopup.SetActive(false);
    }
}
