/*
 * A sample menu: each button handler logs a message and loads one sample scene by name, so every
 * such name must be a scene included in the build.
 */
using PELRINO;
using UnityEngine;
using UnityEngine.UI; 
using UnityEngine.SceneManagement;

public class Main : MonoBehaviour {
    
    /// <summary>
    /// 进入splash广告场景
    /// </summary>
    public void OnClickAdsSampleBtn() {
        Debug.Log("进入广告测试场景");
        SceneManager.LoadScene("SplashAdSample");
    }

    /// <summary>
    /// 进入推广相关
    /// </summary>
    public void OnClickPromotionSampleBtn() {
        Debug.Log("进入TapButton场景");
        SceneManager.LoadScene("KKAnalyticsSample");
    }

    /// <summary>
    /// 进入工具类样例场景
    /// </summary>
    public void OnClickUtilsSampleBtn() {
        Debug.Log("进入工具类测试场景");
        SceneManager.LoadScene("CommonUtilsSample");
    }

    /// <summary>
    /// 进入打点测试场景
    /// </summary>
    public void onClickAnalyticsSample() {
        Debug.Log("进入打点测试场景");
        SceneManager.LoadScene("AnalyticsSample");
    }
    
}
