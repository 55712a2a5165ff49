/*
 * Builds an album viewer from files on Android external storage: Start reads a name file, then
 * that album's JSON info file. From the JSON it fills the photo paths, page count, aspect and back
 * flag, and enables and scales the matching page and side objects. It then starts the LoadPhotos
 * coroutine, which loads each photo from its local path as a texture onto the material at the same
 * index. Escape quits the app.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using Boomlagoon.JSON;

public class Controller : MonoBehaviour
{
    /// <summary>
    /// Page count from the album JSON; paper is half of it and is the number of page objects
    /// enabled.
    /// </summary>
    public int pages;
    public int paper;
    public GameObject[] pageObjs;
    public GameObject[] sideObjs;
    public GameObject mainJoint;
    public string[] photos;
    public string sidephoto;
    public float widthAspect;
    public float heightAspect;

    public Material[] mats;
    public Material sideMat;

    /// <summary>
    /// Back flag from the album JSON; LoadPhotos loads the side photo only when this equals 1.
    /// </summary>
    int back;
    // Start is called before the first frame update

    private void Start()
    {
        // The first file holds the album name, which selects the folder Alboom/albm<name> whose
        // info.alb is the album JSON.
        string albumname = System.IO.File.ReadAllText(GetAndroidExternalStoragePath() + "/alboom.alb");
        string jsonString = System.IO.File.ReadAllText(GetAndroidExternalStoragePath() + "/Alboom/albm" + albumname + "/info.alb");
        JSONObject data = JSONObject.Parse(jsonString);

        photos = new string[data.GetArray("pages").Length];
        for (int i = 0; i < photos.Length; i++)
        {
            // Backslashes are stripped from each thumb path before it is used in a file URL.
            photos[i] = data.GetArray("pages")[i].Obj.GetString("thumb").Replace("\\", string.Empty);
        }
        sidephoto = data.GetString("side").Replace("\\", string.Empty);
        back = (int)data.GetNumber("back");

        widthAspect = 1;
        heightAspect = (float)data.GetNumber("aspectheight");
        pages = (int)data.GetNumber("pagecount");

        // Integer division: a pagecount of 20 or 21 both give 10, so pageObjs needs at least that
        // many entries.
        paper = pages / 2;
        for (int i = 0; i < paper; i++)
        {
            pageObjs[i].SetActive(true);
        }

        // The side object index is paper minus 8, so paper 10 enables sideObjs[2]; other values
        // enable none.
        switch (paper)
        {
            case 8:
                sideObjs[0].SetActive(true);
                break;
            case 9:
                sideObjs[1].SetActive(true);
                break;
            case 10:
                sideObjs[2].SetActive(true);
                break;
            case 11:
                sideObjs[3].SetActive(true);
                break;
            case 12:
                sideObjs[4].SetActive(true);
                break;
            case 13:
                sideObjs[5].SetActive(true);
                break;
            case 14:
                sideObjs[6].SetActive(true);
                break;
            case 15:
                sideObjs[7].SetActive(true);
                break;
        }

        // Every page object is scaled, including ones left inactive.
        foreach (GameObject obj in pageObjs)
        {
            obj.transform.localScale = new Vector3(widthAspect, 1f, 1f);
        }

        mainJoint.transform.localScale = new Vector3(mainJoint.transform.localScale.x, heightAspect, mainJoint.transform.localScale.z);

        StartCoroutine(LoadPhotos());
    }
    // Update is called once per frame

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
    public string GetAndroidExternalStoragePath()
    {
        // If the Java call throws, the message is logged and this empty string is returned.
        string destPath = string.Empty;
        try
        {
            AndroidJavaClass jcEnvironment = new AndroidJavaClass("android.os.Environment");
            destPath = jcEnvironment
            .CallStatic<AndroidJavaObject>("getExternalStorageDirectory")
            .Call<string>("getAbsolutePath");
            return destPath;
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.Message);
            return destPath;
        }
    }

    IEnumerator LoadPhotos()
    {
        // Photos load one at a time, and photo n goes to mats[n], so mats needs at least as many
        // entries as photos.
        for (int n = 0; n < photos.Length; n++)
        {
            using (UnityWebRequest uwr = UnityWebRequestTexture.GetTexture("file://" + photos[n]))
            {
                yield return uwr.SendWebRequest();

                // A failed load is skipped and the material keeps its current texture.
                if (uwr.isNetworkError || uwr.isHttpError)
                {
                }
                else
                {
                    Texture2D texture = DownloadHandlerTexture.GetContent(uwr);
                    mats[n].mainTexture = texture;
                }
            }
        }

        if (back == 1)
        {
            using (UnityWebRequest uwr = UnityWebRequestTexture.GetTexture("file://" + sidephoto))
            {
                yield return uwr.SendWebRequest();

                if (uwr.isNetworkError || uwr.isHttpError)
                {
                }
                else
                {
                    Texture2D texture = DownloadHandlerTexture.GetContent(uwr);
                    sideMat.mainTexture = texture;
                }
            }
        }
    }
}
