using UnityEngine;
using DG.Tweening;
public class SavePoint : SDKComponent
{
    public ParkArea parckAre;
    public StopItemType thisItemType;
    public GameObject endPosition;
    private bool doonce;
    public FaceCamera sonFace;
    /// <summary>
    /// Arms the stop check; StopComplete clears it so a stop fires only once, and it is armed again
    /// when ParkCube leaves the trigger.
    /// </summary>
    public bool isActive = true;

    private void Start()
    {
        isActive = true;
    }
    void Update()
    {
        // Polls every frame, so any hit on the park area's center while armed counts as a
        // completed stop.
        if (isActive==true&&parckAre.center.hitCount > 0)
        {
            StopComplete();

        }
    }
    /// <summary>
    /// Takes away control and makes the rigidbody kinematic so physics does not fight the
    /// 1.5-second tweens; the move tween's completion callback gives both back.
    /// </summary>
    public void AutoStopCar()
    {
        GameObject car = CarParkGameRule.single.userCar.gameObject;
        Rigidbody rgbody = CarParkGameRule.single.userCarRigidbody;
        CarParkGameRule.single.userCar.canControl = false;//车不能动
        rgbody.velocity = Vector3.zero;
        rgbody.isKinematic = true;
        // Only x and z come from endPosition; the car keeps its own height.
        car.transform.DOMove(new Vector3(endPosition.transform.position.x, car.transform.position.y, endPosition.transform.position.z), 1.5f).OnComplete(() =>
        {
            CarParkGameRule.single.userCar.canControl = true;//车可以动
            rgbody.velocity = Vector3.zero;
            rgbody.isKinematic = false;
        }
        );
        car.transform.DORotate(endPosition.transform.eulerAngles, 1.5f);//车倒好

    }
    public void StopComplete()
    {
        // Disarms and hides the park area before branching, so later frames do not repeat the
        // stop.
        isActive = false;
        parckAre.gameObject.SetActive(false);
        CarInfo.GetSingle().PreIsSave = true;
        EnterDifferentPoint();
    }
    public void EnterDifferentPoint()
    {
        // Stops the car before acting on the stop type.
        CarParkGameRule.single.userCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // Gas station, cinema and bar save car and trailer positions at once; every other type
        // saves them only in LoadBar, after the dialog.
        if (thisItemType == StopItemType.oilstation)
        {
            MissionManager.single.SaveCarPosition();
            MissionManager.single.SaveTrailerPosition();
            OilAdder.GetSington().isInGasStation = true;
            Debug.Log("enter different ", this.gameObject);
            NotificationCenter.DefaultCenter.PostNotification(this, "OnBuyOil");
            // Fuel stops draining while parked here; OnTriggerExit turns draining back on.
            OilAdder.GetSington().decreaseOil = false;
            
        }
        else if (thisItemType == StopItemType.cinema)
        {
            MissionManager.single.SaveCarPosition();
            MissionManager.single.SaveTrailerPosition();
            // The reward result arrives in OnRewardAdCompleted.
            SDKManager.Instance().WatchRewardAd(this);
            AnalyticsEvent.LogItemClickEvent("watch film in game ", "ByWatch Ad");
        }
        else if(thisItemType ==StopItemType.bar )
        {
            MissionManager.single.SaveCarPosition();
            MissionManager.single.SaveTrailerPosition();
            GameObject.Instantiate(Resources.Load("UIPrefab/Spin"));
        }
		else
        {
            // Pauses game time while the dialog is open; LoadBar and Close both set the scale back
            // to 1. Example: unrealtime 7200 shows 2 hours.
            TimeManager.scale = 0;
            float hours =  MissionManager.single.loader.GetPointInfo(thisItemType).unrealtime/3600f;
            // The strings LoadBar and Close name this component's own methods.
            InfoWindowsCtrl.AddInfo(this.gameObject,string.Format("需要游戏内{0}个小时",hours),"LoadBar",false,"Close", "Dialog");
            //加载快进条
        }
    }
    public void LoadBar()
    {
  
        TimeManager.scale = 1;
        MissionManager.single.SaveCarPosition();
        MissionManager.single.SaveTrailerPosition();
        // The prefab path is built from the enum name, for example Icon/Loadbar/motel, and the
        // prefab needs a ParkInfo component.
        GameObject lastit = GameObject.Instantiate<GameObject>((GameObject)Resources.Load("Icon/Loadbar/" + thisItemType.ToString()));//加载loadbar图标
            Debug.Log("Icon/Loadbar/" + thisItemType.ToString());
        lastit.GetComponent<ParkInfo>().SetBarBg(MissionManager.single.loader.GetPointInfo(thisItemType));//显示时间和时间后面的字以及bg
    }
    public void Close()
    {
        TimeManager.scale = 1;
    }

    /// <summary>
    /// unrealtime is in seconds, as shown by the division by 3600 and by its use in
    /// StartunrealTime.
    /// </summary>
    [System.Serializable]
    public class PointnfoClass
    {
        public StopItemType itemType;
        public Sprite itemSprite;
        public float time;
        public float unrealtime;
    }
    public enum StopItemType
    {
        restaurant, motel, cinema,bar,hosipital,oilstation,repair
    }

    public override void OnRewardAdCompleted()
    {
        // Fast-forwards by this stop type's unrealtime.
        TimeSystem.GetSingle().StartunrealTime(MissionManager.single.loader.GetPointInfo(thisItemType).unrealtime);
        AnalyticsEvent.LogItemSuccessEvent("ingame watch film", "ByWatch Ad");
    }

    public void OnTriggerExit(Collider col)
    {
        // Leaving re-enables all saved park areas, clears the hit count, result and timer so this
        // area can trigger again, and restores fuel drain.
        if(col.name=="ParkCube")
        {

            for (int i = 0;i< MissionManager.single.saveparkList.Count; i++)
            {
                MissionManager.single.saveparkList[i].gameObject.SetActive(true);
            }
            doonce = false;//车停进停车位里不能再次触发
            parckAre.center.hitCount = 0;
            parckAre.succeed = false;
            parckAre.time = 0;
            isActive = true;
            OilAdder.GetSington().isInGasStation = false;
            OilAdder.GetSington().decreaseOil = true;
        }

    }


}
