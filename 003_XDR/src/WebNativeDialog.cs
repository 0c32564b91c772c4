using UnityEngine;

public class WebNativeDialog {
    /** 네이티브 입력창의 값을 가져온다.(모바일 빌드 전까지는 값을 제대로 가져오지 못하므로 지양하자.) */
    public static string OpenNativeStringDialog(string title, string defaultValue)
    {
        // Returns defaultValue unchanged, so the title is ignored and no input is ever read.
        return defaultValue;
    }

    // 빌드 때만 필요한 코드 진입점
    public static void SetUpOverlayDialog(string title, string defaultValue, string okBtnText, string cancelBtnText){}
    public static bool IsOverlayDialogActive(){ return false;}
    public static bool IsOverlayDialogCanceled() { return false;}
    public static string GetOverlayDialogValue() { return string.Empty;}
}
