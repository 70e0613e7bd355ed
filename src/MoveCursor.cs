/*
 * Keeps this object on the button the EventSystem has selected and lets keys press it. Each Update
 * moves this transform to the current selection, sends Escape to the back button outside the map
 * selection scene, and clicks the selected button on a confirm key. ChangBtnPos selects from code
 * and makes the next Update skip its read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
//用键盘移动光标以及通过键盘触发按钮
public class MoveCursor : MonoBehaviour {

public GameObject startBtn;        //游戏开始后的第一个选项
public GameObject backBtn;
private GameObject selectedBtn;   //所选择的按键
/// <summary>
/// Cached by IsButton or ChangBtnPos; SetButtonPos moves nothing until it is set.
/// </summary>
private Button selectBtnCon;      //按键上的组建
private bool ifchange;            //是否通过代码改变选择对象
private KeyCode MI_OK = (KeyCode)10;  //神马的OK键
private KeyCode LeTVKeyCode;      //乐视的OK键
public static MoveCursor instance; 
public GameObject BackBtn
{
    get { return backBtn; }
    set { backBtn = value; }
}

void Start () {
    
    instance = this;
    if(startBtn)
        EventSystem.current.SetSelectedGameObject(startBtn);
       //定义初始化选择的对象
}

void Update()
{
    // After ChangBtnPos, this read is skipped for one frame and the flag is cleared.
    if (!ifchange)
    {
        selectedBtn = EventSystem.current.currentSelectedGameObject;
        SetButtonPos(selectedBtn);
    }
    else
        ifchange = false;

    if (Input.GetKeyDown(KeyCode.Escape)&& !Application.loadedLevelName.Equals("MapSelectionScene"))
    {
       
         backBtn.GetComponent<Button>().onClick.Invoke();
    }
    // IsButton also caches the Button whose onClick is invoked below, so it must run first.
    if (IsButton(selectedBtn) && (Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(MI_OK) || Input.GetKeyDown(KeyCode.Y) || Input.GetKeyDown(LeTVKeyCode)))
    {
        selectBtnCon.onClick.Invoke();
    }

}

//判断是不是一个可选的按键
bool IsButton(GameObject btn)
{
    if (btn != null && btn.GetComponent<Button>())
    {
        selectBtnCon = btn.GetComponent<Button>();
        return true;
    }
    return false;
}

//设置箭头的位置
void SetButtonPos(GameObject btn)
{
    if (selectBtnCon && btn != null)
    {
        transform.position = btn.transform.position;
    }
}

public void ChangBtnPos(GameObject btn)
{ 
  //通过代码改变选择对象
    EventSystem.current.SetSelectedGameObject(btn);
    selectedBtn = EventSystem.current.currentSelectedGameObject;
    selectBtnCon = btn.GetComponent<Button>();
    SetButtonPos(btn);
    ifchange = true;
}
}
