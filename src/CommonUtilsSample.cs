/*
 * Button handlers that demonstrate a native helper bridge, each calling one CommonUtils function.
 * For asynchronous features a handler passes a GameObject name and the name of one of this class's
 * private methods as the callback target. Those callbacks receive a string result code: "0" is
 * handled as success and "2" as a file, path or permission failure, while "1" is read only for
 * Instagram. Screenshot-based features capture the screen under a fixed file name and look for it
 * in Application.persistentDataPath.
 */
using System;
using System.IO;
using PELRINO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CommonUtilsSample : MonoBehaviour {
    /// <summary>
    /// A relative name; on mobile Unity writes screen captures under persistentDataPath, which is
    /// where the methods below look for them.
    /// </summary>
    private string captureImageName = "test_image.png";
    public void Vibrator() {
        CommonUtils.Vibrator(2);
    }
    
    /// <summary>
    /// 分享到instagram
    /// </summary>
    public void ShareInstagram() {
        //这里创建
        ScreenCapture.CaptureScreenshot(captureImageName, 2);
        // The capture above is taken at twice the screen resolution. The share proceeds only if
        // the file is found; otherwise a toast reports that it is missing.
        string fileFullPath=Path.Combine(Application.persistentDataPath, captureImageName);

        if (!File.Exists(fileFullPath)) {
            CommonUtils.ShowToast("文件不存在");
            return;
        }
        
        // The first two strings name the receiving GameObject and the handler method as text,
        // matching this class and ShareInstagramCallback below.
        CommonUtils.ShareInstagram("CommonUtilsSample","ShareInstagramCallback",fileFullPath);
    }

    private void ShareInstagramCallback(string message) {
        Debug.Log("======返回的代码:"+message);

        // An unlisted code leaves result empty, so the toast shows only its prefix.
        string result = string.Empty;
		
        //根据渠道返回对应的回调
        switch (message) {
            case "0":
                result = "分享成功";
                break;
            case "1":
                result = "请先安装instagram，才能使用此功能";
                break;
            case "2":
                result = "路径错误，文件错误";
                break;
        }
		
        CommonUtils.ShowToast("=====结果:"+result);
    }
    
    /// <summary>
    /// 进行邮件分享
    /// </summary>
    public void SendEmail() {
        CommonUtils.SendEmail("CommonUtilsSample","SendEMailCallback","someone@mail.example","主题","test_project");
    }

    private void SendEMailCallback(string msg) {
        Debug.Log("======返回的结果："+msg);
    }

    public void ShareMoreInLocal() {
        //这里创建
        ScreenCapture.CaptureScreenshot(captureImageName, 2);
        string fileFullPath=Path.Combine(Application.persistentDataPath, captureImageName);

        if (!File.Exists(fileFullPath)) {
            CommonUtils.ShowToast("文件不存在");
            return;
        }
        
        //分享文本的时候，需要将文件夹设置为空 字符串
        CommonUtils.ShareNative("CommonUtilsSample","ShareMoreInLocalCallback",fileFullPath,"");
    }

    private void ShareMoreInLocalCallback(string msg) {
        Debug.Log("返回的代码：" + msg);

        // Codes other than "0" and "2" only reach the log line above.
        if (msg.Equals("0")) {
            Debug.LogError("分享成功");
        } else if (msg.Equals("2")) {
            Debug.LogError("分享失败，文件或路径错误");
        }
    }

    /// <summary>
    ///  粘贴文本到剪切板
    /// </summary>
    public void CopyTextToClipboard() {
        CommonUtils.CopyTextToClipboard("测试粘贴板");
    }

    /// <summary>
    /// 检查指定的权限
    /// </summary>
    public void CheckAndroidPermission() {
        // Returns the current grant state only; it requests nothing.
        bool isGranted = CommonUtils.CheckAndroidPermission("android.permission.WRITE_EXTERNAL_STORAGE");

        if (isGranted) {
            CommonUtils.ShowToast("已经拥有本地存储权限");
        } else {
            CommonUtils.ShowToast("未拥有本地存储权限");
        }
    }

    /// <summary>
    /// 请求指定的Android权限
    /// </summary>
    public void RequestAndroidPermission() {
        // Checking first means the system prompt is shown only when the permission is missing.
        if (CommonUtils.CheckAndroidPermission("android.permission.WRITE_EXTERNAL_STORAGE")) {
            CommonUtils.ShowToast("已经拥有本地存储权限，不需要再进行请求");
            return;
        }

        CommonUtils.RequestAndroidPermission("android.permission.WRITE_EXTERNAL_STORAGE");
    }

    public void IsIphoneXAboveDivice() {
        Debug.LogError("是否为刘海平手机"+CommonUtils.IsIphoneXAboveDivice());
    }
    
    
    /// <summary>
    /// 测试保存图片
    /// </summary>
    public void SaveVideo() {
        //这里创建
        ScreenCapture.CaptureScreenshot(captureImageName, 2);
        string fileFullPath=Path.Combine(Application.persistentDataPath, captureImageName);
        // Unlike the share methods, this skips the existence check and saves the capture as a
        // picture.
        CommonUtils.SaveMedia("CommonUtilsSample","SaveMediaCallback",fileFullPath,MediaType.Picture);
    }

    
    private void SaveMediaCallback(string msg) {
        if (msg.Equals("0")) {
            Debug.LogError("====保存成功");
        } else if (msg.Equals("2")) {
            Debug.LogError("======保存失败，文件或路径错误");
        }
    }

    public void CopyFile() {
    }

    
    public void OpenStore() {
        // The first argument is a package identifier and the second is a direct APK download
        // address.
        CommonUtils.OpenAndroidAppStore("com.example.color.paint.cn","http://downloads.example/colorpaint/apk/paintColor_20200313_test_02.apk");
    }


    public void IsAppInstall() {
        CommonUtils.ShowToast("是否安装app:"+CommonUtils.IsAppInstall("color.by.number.diamond.sequins.art.picture"));
    }

    public void GetChannelName() {
        // "CHANNEL_NAME" is the key that GetChannelName looks up.
        CommonUtils.ShowToast("获取清单文件值为："+CommonUtils.GetChannelName("CHANNEL_NAME"));
    }


    public void GetVerName() {
        CommonUtils.ShowToast("获取应用的版本名称 :"+CommonUtils.GetVerName());
    }
    

    public void GetVersionCode() {
        CommonUtils.ShowToast(" 获取应用的版本号 :"+CommonUtils.GetVerCode());
    }

    public void DownloadPromotionUrl() {
        CommonUtils.DownLoadAndroidApk("http://downloads.example/colorpaint/apk/paintColor_20200313_test_02.apk");
    }

    public void RequestIosCameraPermission() {
        // The camera, album and tracking permission requests all share PermissionCallback below.
        CommonUtils.RequestAppleCameraPermission("CommonUtilsSample","PermissionCallback");
    }

    public void RequestIosAlbumPermission() {
        CommonUtils.RequestAppleAlbumPermission("CommonUtilsSample","PermissionCallback");
    }

    void PermissionCallback(string msg) {
        // "0" is logged as granted and "2" as refused; any other code is ignored.
        if (msg.Equals("0")) {
            Debug.Log("======成功获取权限");
        } else if (msg.Equals("2")) {
            Debug.Log("=====用户拒绝权限");
        }
    }

    public void RequestIosIDFAPermission() {
        CommonUtils.RequestIDFAPermission("CommonUtilsSample","PermissionCallback");
    }
    
}
