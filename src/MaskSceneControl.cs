using UnityEngine.SceneManagement;
using UnityEngine;


public class MaskSceneControl : MonoBehaviour
{
    public GameObject tip;
    public GameObject copyright;
    // Start is called before the first frame update
    void Start()
    {
        MonoSingletonBase<ADInterface>.Instance.Init(); //初始化ADSDK
        BuildSetting.Instance.IsShowCopyrightEvent += ChangeCopyright; //版权相关事件

        // Builds in any language but Chinese load the menu at once instead of showing the splash.
        if (BuildSetting.Instance.language != LanguageType.Chinese)
        {
            HideMask();
        }

        // The menu loads on this delayed call two seconds after start.
        Invoke("HideMask", 2.0f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChangeCopyright(bool isShow)
    {
        copyright.SetActive(isShow);
    }


    public void HideMask()
    {
        SceneManager.LoadScene("scn_menu");    
    }
}
