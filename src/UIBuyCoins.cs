/*
 * Runs the coin shop and revive menus by toggling panels held in UIEvent.UI_arr (index 7 coins, 8
 * all cars, 9 all props, 10 revive) and crediting coins through Gameinfo.SaveMoney, then redrawing
 * the gold label from the stored total. Purchases go to the Android activity as an id string
 * through payydSDK. Results come back as a string in ActivityPayCallBack, which message parses and
 * maps to a coin amount or the all-props grant. Reviving clears the spawned cars, props and
 * pickups, freezes the target car's rigidbody, switches the game state to GameRestart and then
 * spawns fresh pickups and cars.
 */
using UnityEngine;

public class UIBuyCoins : MonoBehaviour
{

    public static bool isTrue;//-- 是否可激发购买 true为可激发

    [HideInInspector]
    public int id_1 = 1;
    [HideInInspector]
    public int id_2 = 2;
    [HideInInspector]
    public int id_3 = 3;
    [HideInInspector]
    public int id_4 = 4;
    [HideInInspector]
    public int id_5 = 5;
    [HideInInspector]
    public int id_6 = 6;
    [HideInInspector]
    public int id_7 = 7;
    [HideInInspector]
    public int id_8 = 8;
    [HideInInspector]
    public int id_9 = 9;
    [HideInInspector]
    public int id_10 = 10;

    [HideInInspector]
    public int id_11 = 11;

    /// <summary>
    /// Entry i holds the reward for purchase id i + 1, so id 1 gives 1000. message only reads ids 7
    /// to 10, which is entries 6 to 9.
    /// </summary>
    public int[] golds = new int[10] { 1000,
	10001,
	20010,
	40040,
	50050,
	60060,
	70070,
	80080,
	90090,
	100100 
	};//-- 不同id对应金币reward值



    //-- 单体实例化
    public static UIBuyCoins _Instance = null;
    // Use this for initialization
    void Start()
    {
        // _Instance stays null until Start has run, so other scripts can only use it after this
        // object has started.
        _Instance = this;
    }
	
	void   FiexdUpdate () 
    {
	}
    //关闭购买金币面板

    public void closeBuyCoinsUI()
    {
        // These close methods depend on the fixed panel order in UIEvent.UI_arr, and each hides
        // only its own panel.
        UIEvent.m_UIevent.UI_arr[7].SetActive(false);
    }

    //关闭购买全部汽车界面面板
    public void closeBuyAllCarUI()
    {
        UIEvent.m_UIevent.UI_arr[8].SetActive(false);
    }

    //关闭购买所有道具面板 
    public void closeBuyAllPropsUI()
    {
        UIEvent.m_UIevent.UI_arr[9].SetActive(false);
    }

    //关闭复活面板
    public void closePanel_ResurrectionUI()
    {
        UIEvent.m_UIevent.UI_arr[10].SetActive(false);
    }
	
	#region  --玩家购买金币----

    //-- 玩家购买10000
    public void getCoins_10000()
    {
        // Saves the coins before refreshing the label, so the label already shows the new total.
        // The shop panel then closes.
        Gameinfo.m_gameinfo.SaveMoney(10000);
        refreshGoldLabel(10000);

        closeBuyCoinsUI();
    }

    //-- 玩家购买50 000
    public void getCoins_50000()
    {
        Gameinfo.m_gameinfo.SaveMoney(50000);
        refreshGoldLabel(50000);

        closeBuyCoinsUI();
    }

    //-- 玩家购买100000
    public void getCoins_100000()
    {
        Gameinfo.m_gameinfo.SaveMoney(100000);
        refreshGoldLabel(100000);

        closeBuyCoinsUI();
    }


    //-- coin文本
    private void refreshGoldLabel(int num)
    {



        // The label text is read back from LoadMoney, so it shows the stored total and num does
        // not change it. The lookup path must match the child names under panel 2, or Find returns
        // null.
        UILabel gold = UIEvent.m_UIevent.UI_arr[2].transform.Find("Sprite_Gold/Label_GoldNum").GetComponent<UILabel>();
        gold.text = "" + Gameinfo.m_gameinfo.LoadMoney();
    }
	#endregion --玩家购买金币---


    #region ---看视频与复活---
    //-- 看视频获取金币
    public void button_carBuyCoins()
    {
        Debug.Log("8888888888888888");
        // On any other platform the method only logs and credits nothing. On Android, 200 coins
        // are credited and the label refreshed before the activity is asked to play the video.
        if (Application.platform == RuntimePlatform.Android)
        {
            Gameinfo.m_gameinfo.SaveMoney(200);

            UILabel gold = UIEvent.m_UIevent.UI_arr[2].transform.Find("Sprite_Gold/Label_GoldNum").GetComponent<UILabel>();
            gold.text = "" + Gameinfo.m_gameinfo.LoadMoney();

            #region  ---安卓插件的调用---

            AndroidJavaClass jc                 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
            AndroidJavaObject jo                = jc.GetStatic<AndroidJavaObject>("currentActivity"); 
           

            Debug.Log("Unity"); 

             // Calls the instance method video1 on the current activity object obtained just
             // above.
             jo.Call("video1");

            #endregion   ---安卓插件的调用---

        } 
       
    }

    //-- 点击复活,弹出面板
    public void button_Rebirth()
    {
        // Only shows the revive panel. The revive itself waits for button_Panel_Resurrection_YES.
        UIEvent.m_UIevent.UI_arr[10].SetActive(true);
    }

    #endregion

    //-- 购买全部汽车
    public void button_carPackage()
    {
        UIEvent.m_UIevent.UI_arr[8].SetActive(true);
    }

    //-- 购买全部道具酒吧
    public void button_shopPackage()
    {
        UIEvent.m_UIevent.UI_arr[9].SetActive(true);
    }

    //-- 点击购买 全部汽车 按钮
    public void button_PayCar()
    {
        // Grants every car through UIEvent first, then hides the all-cars panel.
        UIEvent.m_UIevent.button_PayAllCar();
        closeBuyAllCarUI();
    }

    //-- 点击 购买全部道具 按钮
    public void button_PayProps()
    {
        UIEvent.m_UIevent.button_PayAllProps();
        closeBuyAllPropsUI();
    }

    //-- 点击面板的 退出 按钮    开启关闭面板
    public void button_Panel_Resurrection_NO()
    {
        closePanel_ResurrectionUI();
    }

    //-- 点击面板的 复活 按钮    开启关闭面板
    public void button_Panel_Resurrection_YES()
    {
        closePanel_ResurrectionUI();
        //-  调用复活按钮函数
        yes_Callback();

    }

    //-- 复活函数    ---这个函数是拷贝gameOverData里面的函数
    void yes_Callback()
    {

        // A value of 0 in slot 7 means that achievement is not yet unlocked, so it is awarded only
        // on the first revive.
        if (Gameinfo.m_gameinfo.achievement_IsSucces[7] == 0)//-- 判断成就是否已达成
        {
            SwitchAchevement.achevement(7);
        }

        //-- 清除所有车辆
        produceAICar.getInstance().destroyAll();
        //-- 清除所有道具
        produceProps.getInstance().destroyAll();

        // -- 销毁所有金币磁铁
        JoyEvent.m_joyevent.DestroyAnything();

        // The car is made kinematic with gravity off, so physics leaves it in place while the
        // scene is reset around it.
        UIEvent.m_UIevent._TargetCar.GetComponent<Rigidbody>().useGravity = false;
        UIEvent.m_UIevent._TargetCar.GetComponent<Rigidbody>().isKinematic = true;


        // The state must be GameRestart before UI_change runs, because UI_change switches the UI
        // according to the current state.
        GameState.m_currentState = GameState._currentState.GameRestart;
        UIEvent.m_UIevent.UI_change();

        //-- 销毁游戏结束画面
        gameOverData.getInstance().closedGameOverSecond();


        //-- 生成金币和磁铁
        JoyEvent.m_joyevent.InstantiateGoldAndManget(RoadBoth.m_roadboth._bothTimes);//生成金币或者磁铁

        Gameinfo.m_gameinfo.Save_UseJoy(2);//第一次试用游戏道具 引导

        //-- 修改 复活按钮上的数字
       
        UIHUD._UIHUD.refreshReviveNum();

        //-- 复活之前随便来几辆车子吧
        produceAICar.getInstance().newCars();

        JoyEvent.m_joyevent.Reset();
    }


    #region SDK 支付

    //------------
    // SDK 支付接口
    //---------------
    public void payydSDK(int id )
    {
        Debug.Log("3D赛车 id = " + id);

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        // The id goes out as its decimal text, for example 7 becomes "7", to the static Java
        // method cheMsg on the activity's class.
        string purchaseIDStr = "" + id;
        Debug.Log("3D赛车 Unity端发送消息 purchaseIDStr = " + purchaseIDStr); 
        jo.CallStatic("cheMsg", purchaseIDStr);
        
    } 
    #endregion


    #region 旧支付代码


    public void coin18888Callback()
    {
        // These four methods credit the same amounts that message grants for its four large codes.
        Gameinfo.m_gameinfo.SaveMoney(18888);
        refreshGoldLabel(18888);
    }
    public void coin38888Callback()
    {
        Gameinfo.m_gameinfo.SaveMoney(38888);
        refreshGoldLabel(38888);
    }
    public void coin128888Callback()
    {
        Gameinfo.m_gameinfo.SaveMoney(128888);
        refreshGoldLabel(128888);
    }
    public void coin188888Callback()
    {
        Gameinfo.m_gameinfo.SaveMoney(188888);
        refreshGoldLabel(188888);
    }
    private void message(string str)
    {
        // int.Parse throws a FormatException on text that is not a number, so nothing is credited.
        // A number that matches no case also does nothing.
        int _gold = int.Parse(str);
        Debug.Log("3D赛车 _gold = " + _gold);


        switch (_gold)
        {
            case 90002951:
                {
                    Gameinfo.m_gameinfo.SaveMoney(18888);
                    refreshGoldLabel(18888);
                } break;
            case 90002952:
                {
                    Gameinfo.m_gameinfo.SaveMoney(38888);
                    refreshGoldLabel(38888);
                } break;
            case 90002953:
                {
                    Gameinfo.m_gameinfo.SaveMoney(128888);
                    refreshGoldLabel(128888);
                } break;
            case 90002954:
                {
                    Gameinfo.m_gameinfo.SaveMoney(188888);
                    refreshGoldLabel(188888);
                } break;

            case 7:
                {
                    // Case 7 reads golds[6] = 70070. Cases 8 to 10 read golds[7] to golds[9] in
                    // the same way.
                    Gameinfo.m_gameinfo.SaveMoney(golds[_gold - 1]);
                    refreshGoldLabel(golds[_gold - 1]);
                    Debug.Log("3D赛车 _gold = 7"); 
                } break;

            case 8:
                {
                    Gameinfo.m_gameinfo.SaveMoney(golds[_gold - 1]);
                    refreshGoldLabel(golds[_gold - 1]);
                    Debug.Log("3D赛车 _gold = 8");

                } break;

            case 9:
                {
                    Gameinfo.m_gameinfo.SaveMoney(golds[_gold - 1]);
                    refreshGoldLabel(golds[_gold - 1]);

                    Debug.Log("3D赛车 _gold = 9");

                } break;

            case 10:
                {
                    Gameinfo.m_gameinfo.SaveMoney(golds[_gold - 1]);
                    refreshGoldLabel(golds[_gold - 1]);

                    Debug.Log("3D赛车 _gold = 10");

                } break;

            case 11:
                {
                    // Id 11 grants coins from no table and instead unlocks all props, like
                    // button_PayProps but without closing a panel.
                    UIEvent.m_UIevent.button_PayAllProps();
                    Debug.Log("3D赛车 _gold = 11");

                }; break;
        }
    }
    #endregion


    /// <summary>
    /// -- 接收安卓调用过来的回调函数
    /// </summary>
    /// <param name="success"></param>
    private void ActivityPayCallBack(string success)
    {
        Debug.Log("3D赛车 Unity端接收支付信息 = " + success);

        // Nothing in this class calls this method. It passes the raw string to message unchanged.
        message(success);

    }
}
