/*
 * Runs the 3D car carousel. It holds a list of car IDs, loads each car model once and caches it,
 * and slides the previous and new models sideways when the left or right button is pressed. A
 * state machine in Update goes from Load (pick the next index and start loading) through Loading
 * to Change (tween both models) and back to Finished, and presses are only taken in Finished. Cars
 * whose row has a nonzero TransformID get a robot model, and RobotTrigger runs its car-to-robot
 * cycle. The to event reports each newly shown car ID, begin fires when a switch starts, and Stop
 * resets state so Show can start again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class CarSwitch : MonoBehaviour
{
    public enum Side
    {
        Left,
        Right,
    }
    public enum Op
    {
        Finished,
        Load,
        Change,
        Loading,
    }
    private static CarSwitch mInstance = null;
    public static CarSwitch instance
    {
        get
        {
            // The first lookup uses a CarSwitch already in the scene. Only if none exists is one
            // created from the UI asset.
            if (mInstance == null)
            {
                mInstance = GameObject.FindObjectOfType<CarSwitch>();
            }
            if (mInstance == null)
            {
                mInstance = AssetManager.LoadRightNow("UI/CarSwitch", 2).CreateGameObject().GetComponent<CarSwitch>();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// The car being shown or loaded. Async results for any other ID are dropped in FinishLoadCar.
    /// </summary>
    private int curCarID;
    Transform last;
    Transform cur;
    /// <summary>
    /// Position in carIDs, wrapped at both ends by LoadNext.
    /// </summary>
    int index = 0;
    int[] carIDs;
    public CarShow carShow;
    TweenVar move;
    private Side side;
    Op state;
    /// <summary>
    /// -1 after a Left press, +1 after Right. It gives the sign of the sideways slide in Update.
    /// </summary>
    private int dir;
    Dictionary<int, Transform> loadedCars;
    public CarDataLoader loader;
    private bool isPreload = true;
    public float duration = 1f;
    /// <summary>
    /// True for the first car after Show or Stop. That car is placed at center and no slide runs.
    /// </summary>
    bool isFirst = true;
    public SwitchBtnLayout btnLayout;
    /// <summary>
    /// Every shown car is reset to 160 degrees about the Y axis.
    /// </summary>
    static Vector3 initEulers = Vector3.up * 160;
    public LensSet lensControl;
    #region on switch car
    /// <summary>
    /// You can use this event get switch car and current carID.The current carID is passed.
    /// </summary>
    public System.Action<int> to;
    /// <summary>
    /// this event will invoke when switcher will change.
    /// </summary>
    public System.Action begin;
    #endregion
    #region layout
    /// <summary>
    /// center is set by FirstSetLayout or DirectSetLayout. sideL and SideR are the positions a new
    /// car enters from.
    /// </summary>
    [HideInInspector]
    public Vector3 center;
    [HideInInspector]
    public Vector3 sideL;
    [HideInInspector]
    public Vector3 SideR;
    #endregion
    public int curCarIndex { get { return index; } }

    int tempID;
    /// <summary>
    /// Hooks the arrow buttons and builds the slide tween from 0 to 1 over duration with a cubic
    /// ease-in. TouchSide overwrites its endVal on each switch.
    /// </summary>
    void Awake()
    {
        side = Side.Left;
        state = Op.Finished;
        btnLayout.Load();
        UIEventListener.Get(btnLayout.left.gameObject).onClick += delegate(GameObject obj) { Left(); };
        UIEventListener.Get(btnLayout.right.gameObject).onClick += delegate(GameObject obj) { Right(); };

        if (move == null)
        {
            move = new TweenVar(0, 1, duration, EaseType.EaseInCubic);
        }
        if (loadedCars == null)
        {
            loadedCars = new Dictionary<int, Transform>();
        }
        lensControl = new LensSet();
        robots = new Dictionary<int, RobotCar>();
        robotTrigger = new RobotTrigger();
        carShow.enabled = false;
    }

    public void SetCars(int[] ids)
    {
        carIDs = ids;
        // The arrows are only shown when there is more than one car to switch between.
        btnLayout.isVisible = ids.Length > 1;
    }
    /// <summary>
    /// Position layout.
    /// </summary>
    /// <returns>layout in order.[LeftPosition,RightPosition,CenterPosition]</returns>
    public Vector3[] FirstSetLayout(UIWidget left, UIWidget right)
    {
        btnLayout.SetRelative(left, right);
        // center is computed by UI3D from the two button transforms and is shared with
        // UI3D.instance.
        center = UI3D.GetCenter(btnLayout.leftTrans, btnLayout.rightTrans);

        Vector3[] layout = new Vector3[3]
        {
            btnLayout.leftTrans.localPosition,
            btnLayout.rightTrans.localPosition,
            center
        };
        UI3D.instance.center = center;
        return layout;
    }
    /// <summary>
    /// Expects the array order returned by FirstSetLayout: left, right, center. A stored layout can
    /// be reapplied this way without recomputing.
    /// </summary>
    public void DirectSetLayout(Vector3[] layout)
    {
        btnLayout.leftTrans.localPosition = layout[0];
        btnLayout.rightTrans.localPosition = layout[1];
        center = layout[2];
        UI3D.instance.center = center;
    }
    public void Show(int firstCarIndex)
    {
        // A negative index shows nothing and leaves carShow disabled.
        if (firstCarIndex < 0) return;
        LoadFirstCar(firstCarIndex);
        this.carShow.enabled = true;
    }
    /// <summary>
    /// Loads the saved selected car through LoadCar. While isFirst is still set, it lands at
    /// center.
    /// </summary>
    public void Preload()
    {
        isPreload = true;
        LoadCar(Save.GetCarData().selected);
    }


    /// <summary>
    /// Called once from Update in the Load state. It moves the current model into last and wraps
    /// index: with 4 cars, index 3 plus Right (+1) gives 4, which wraps to 0, and index 0 plus Left
    /// gives -1, which wraps to 3. The Loading state keeps Update idle until LoadCar (cached car)
    /// or FinishLoadCar (new car) sets Change.
    /// </summary>
    void LoadNext()
    {
        // Resetting distance makes the first step of the new slide start from 0.
        distance = 0;
        state = Op.Loading;
        last = cur;
        cur = null;
        // A Left press moves the cars toward negative x, and the new car enters from SideR.
        dir = side == Side.Left ? -1 : 1;
        index += dir;
        if (index >= carIDs.Length)
        {
            index -= carIDs.Length;
        }
        if (index < 0)
        {
            index += carIDs.Length;
        }
        int id = carIDs[index];
        LoadCar(id);
        if (to != null)
        {
            to(id);
        }
    }
    /// <summary>
    /// A cached model is shown at once. Any other model is loaded asynchronously and shown in
    /// FinishLoadCar. In both paths the first car goes to center with no state change, while later
    /// cars start at a side position and set Change, so Update slides them in.
    /// </summary>
    private void LoadCar(int carID)
    {
        curCarID = carID;
        if (!loadedCars.ContainsKey(carID))
        {
            LoadCarAsync(carID);
        }
        else
        {
            cur = loadedCars[carID];
            // Pressing Left brings the new car in from the right side. Pressing Right brings it in
            // from the left.
            Vector3 pos = side == Side.Left ? SideR : sideL;
            if (isFirst)
            {
                isFirst = false;
                pos = center;
            }
            else
            {
                state = Op.Change;
            }
            ShowAt(ref pos);
            if (robots.ContainsKey(curCarID))
            {
                robotTrigger.Begin(robots[curCarID]);
            }
        }
    }
    void LoadFirstCar(int seq)
    {
        isFirst = true;
        state = Op.Finished;
        index = seq;
        int id = carIDs[index];
        LoadCar(id);
        if (to != null)
        {
            to(id);
        }
    }
    /// <summary>
    /// Resolves car row, then model ID, then asset path. The car ID travels as the extra argument
    /// so the callback knows which load finished.
    /// </summary>
    void LoadCarAsync(int id)
    {
        Car data = loader.GetTable(id);
        int modelID = data.ModelID;
        string assetPath = CsvTable<Model>.GetRow(modelID).AssetPath;
        AssetManager.LoadAsync(this, assetPath, FinishLoadCar, -1, id);
    }
    IEnumerator UseGreatShader(Transform model)
    {
        CarDispose.ToFlashShader(model);
        yield return null;
    }
    void FinishLoadCar(AssetResout pAssetResout, params object[] pArgs)
    {
        // The ID arrives boxed. Convert.ToInt16 requires it to lie within -32768..32767, or the
        // conversion throws.
        int id = Convert.ToInt16(pArgs[0]);
        // A second load of a car, or one that ends after Stop or a move on, is dropped.
        if (id != curCarID || loadedCars.ContainsKey(id)) return;
        Transform model = pAssetResout.CreateGameObject().transform;
        // The shader change on the new model runs inside a coroutine through
        // CarDispose.ToFlashShader.
        StartCoroutine(UseGreatShader(model));
        if (model != null)
        {
            loadedCars.Add(id, model);
            cur = model;
            Vector3 pos;
            if (isFirst)
            {
                isFirst = false;
                pos = center;
            }
            else
            {
                pos = side == Side.Left ? SideR : sideL;
                state = Op.Change;
            }
            ShowAt(ref pos);
        }
        // A nonzero TransformID marks a car with a robot model. The car ID and the car's transform
        // are passed along so the robot can be parented to that car.
        int robotID = loader.table[id].TransformID;
        if (robotID != 0)
        {
            string path = CsvTable<Model>.GetRow(robotID).AssetPath;
            AssetManager.LoadAsync(this, path, FinishLoadRobotModel, -1, id, model);
        }
    }
    /// <summary>
    /// Wraps the robot, registers it under the car ID, and starts its cycle only if that car is
    /// still the one shown. The transformation effect is requested once, on the first robot that
    /// loads.
    /// </summary>
    void FinishLoadRobotModel(AssetResout pAssetResout, params object[] pArgs)
    {
        int id = Convert.ToInt16(pArgs[0]);
        Transform car = pArgs[1] as Transform;
        GameObject robotObj = pAssetResout.CreateGameObject();

        RobotCar robotCar = new RobotCar(robotObj, car);
        CarDispose.ToFlashShader(robotObj.transform);
        robots.Add(id, robotCar);

        if (id == curCarID)
        {
            robotTrigger.Begin(robotCar);
        }
        if (!isLoadedFx)
        {
            isLoadedFx = true;
            LoadRobotFx();
        }
    }
    /// <summary>
    /// Places the current model at pos, resets its rotation, makes it visible, and hands it to
    /// carShow and the lens control.
    /// </summary>
    void ShowAt(ref Vector3 pos)
    {
        cur.position = pos;
        cur.eulerAngles = initEulers;
        cur.gameObject.SetActive(true);
        carShow.car = cur;
        lensControl.Show(tempID, cur);
    }

    public void Right()
    {
        TouchSide(Side.Right);
    }
    public void Left()
    {
        TouchSide(Side.Left);
    }
    /// <summary>
    /// Ignored unless the state is Finished, so presses during a slide or a load are dropped.
    /// Setting Load makes the next Update run LoadNext. endVal becomes the horizontal gap from the
    /// entry side to center: for example, SideR.x 4 and center.x 1 give a 3-unit slide.
    /// </summary>
    private void TouchSide(Side side)
    {
        if (state == Op.Finished)
        {
            this.side = side;
            if (begin != null)
            {
                begin();
            }
            robotTrigger.Clear();
            state = Op.Load;
            Vector3 pos = side == Side.Left ? SideR : sideL;
            move.endVal = Mathf.Abs(pos.x - center.x);
        }
    }
    /// <summary>
    /// elapsed is the time since the slide began. distance and lastDistance are successive tween
    /// outputs, and their difference gives each frame's step.
    /// </summary>
    float elapsed = 0f;
    float lastDistance = 0f;
    float distance = 0f;
    float step;
    RobotTrigger robotTrigger;
    /// <summary>
    /// The robot trigger ticks every frame. In Change, both models move by the increase in eased
    /// distance, so together they travel endVal. For example, distance going from 0.8 to 1.3 moves
    /// each model 0.5 units times dir.
    /// </summary>
    void Update()
    {
        if (robotTrigger != null)
        {
            robotTrigger.Update();
        }
        switch (state)
        {
            case Op.Load:
                LoadNext();
                break;
            case Op.Change:
                lastDistance = distance;
                elapsed += Time.deltaTime;
                distance = move.Update(elapsed);
                // The finish check comes before the translate, so the last frame's step is still
                // applied. The old model is then hidden.
                if (distance >= move.endVal)
                {
                    elapsed = 0;
                    state = Op.Finished;
                    last.gameObject.SetActive(false);
                    if (robots.ContainsKey(curCarID))
                    {
                        robotTrigger.Begin(robots[curCarID]);
                    }
                }
                step = distance - lastDistance;
                last.Translate(Vector3.right * dir * step, Space.World);
                cur.Translate(Vector3.right * dir * step, Space.World);
                break;
            case Op.Finished:
                break;
        }
    }
    private Dictionary<int, RobotCar> robots;
    /// <summary>
    /// Hides both models and clears begin, but leaves the to subscribers alone. curCarID is reset,
    /// so any async load that finishes later fails the ID check. isFirst is set again, so the next
    /// Show places its car at center.
    /// </summary>
    public void Stop()
    {
        if (cur != null)
        {
            cur.gameObject.SetActive(false);
        }
        if (last != null) last.gameObject.SetActive(false);
        elapsed = 0;
        curCarID = 0;
        robotTrigger.Clear();
        btnLayout.isVisible = false;
        carShow.car = null;
        begin = null;
        isFirst = true;
        state = Op.Finished;
        carShow.enabled = false;
    }
    /// <summary>
    /// Loops a robot-capable car through its states. Car waits carStatusTime (2) on the clock, then
    /// transforms. ToRobot waits until the animation passes half its length (robotFactor), then
    /// shrinks the robot and runs. RobotRun waits robotStatusTime (5), then turns back. CarPeriod1
    /// restores normal size at 0.4 of the animation. CarPeriod2 shows the car at 0.95 and loops
    /// back to Car.
    /// </summary>
    public class RobotTrigger
    {
        public enum CarStatus
        {
            Car,
            ToRobot,
            RobotRun,
            CarPeriod1,
            CarPeriod2,
        }
        CarStatus status;
        RobotCar model;
        Clock clock;
        public GameObject fx = null;
        public RobotTrigger()
        {
            clock = new Clock();
        }
        public float carStatusTime = 2f;
        public float robotStatusTime = 5f;
        private static float carP1Factor = 0.4f;
        private static float robotFactor = 0.5f;
        public void Update()
        {
            if (model != null)
            {
                UpdateState();
            }
        }
        public void Begin(RobotCar robotCar)
        {
            model = robotCar;
        }
        private void UpdateState()
        {
            switch (status)
            {
                case CarStatus.Car:
                    if (clock.isDone(ref carStatusTime))
                    {
                        status = CarStatus.ToRobot;
                        model.ToRobot();
                        if (fx != null)
                        {
                            FxWithRobot(fx, model.Robot);
                            fx.SetActive(true);
                        }
                    }
                    break;
                case CarStatus.ToRobot:
                    if (IsAniming(RobotCar.RobotState, robotFactor))
                    {
                        if (fx != null)
                        {
                            fx.SetActive(false);
                        }
                        model.ToRunSize();
                        model.Run();
                        status = CarStatus.RobotRun;
                    }
                    break;
                case CarStatus.RobotRun:
                    if (clock.isDone(ref robotStatusTime))
                    {
                        status = CarStatus.CarPeriod1;
                        model.ToCar();
                        if (fx != null)
                        {
                            fx.SetActive(true);
                        }
                    }
                    break;
                case CarStatus.CarPeriod1:
                    if (IsAniming(RobotCar.CarState, carP1Factor))
                    {
                        model.ToNormalSize();
                        status = CarStatus.CarPeriod2;
                    }
                    break;
                case CarStatus.CarPeriod2:
                    if (IsAniming(RobotCar.CarState, 0.95f))
                    {
                        model.ShowCar();
                        status = CarStatus.Car;
                        if (fx != null)
                        {
                            fx.SetActive(false);
                        }
                    }
                    break;
            }
        }
        void SetRun(object[] pParams)
        {
            model.ToRunSize();
        }
        /// <summary>
        /// Acts only when a model is bound. It restores the car view and resets the status to Car,
        /// so the next Begin starts a full cycle.
        /// </summary>
        public void Clear()
        {
            if (model != null)
            {
                clock.Clear();
                model.Restore();
                model = null;
                status = CarStatus.Car;
                if (fx != null)
                {
                    fx.SetActive(false);
                }
            }
        }
        /// <summary>
        /// Reads only layer 0. It returns true once the current state's normalizedTime exceeds
        /// fraction and no transition is running.
        /// </summary>
        bool IsAniming(string name, float fraction)
        {
            if (model.robotAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime > fraction && !model.robotAnimator.IsInTransition(0))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Parents the effect under the robot's child named "Fx" and resets its local position,
        /// rotation and scale.
        /// </summary>
        void FxWithRobot(GameObject fx, GameObject robot)
        {
            Transform tras = fx.transform;
            Transform root = ToolDispose.GetChild(robot.transform, "Fx");
            tras.transform.parent = root;
            tras.transform.localPosition = Vector3.zero;
            tras.transform.localRotation = Quaternion.Euler(0, 0, 0);
            tras.transform.localScale = Vector3.one;
        }
    }
    void LoadRobotFx()
    {
        string assetPath = CsvTable<Effect>.GetRow(Config.TransFx).AssetPath;
        AssetManager.LoadAsync(this, assetPath, FinishBirthFx, -1);
    }
    /// <summary>
    /// Disabling EfffectDestroy keeps the effect alive, so the same object can be shown again on
    /// every transformation.
    /// </summary>
    void FinishBirthFx(AssetResout pAssetResout, params object[] pArgs)
    {
        GameObject fx = pAssetResout.CreateGameObject();
        fx.GetComponent<EfffectDestroy>().enabled = false;
        fx.SetActive(false);
        robotTrigger.fx = fx;
    }
    bool isLoadedFx = false;
    /// <summary>
    /// Pairs a robot model with a car. The robot is parented under the car's transform, and the
    /// car's first child is treated as its body, which is hidden while the robot shows. The
    /// animator's animId integer is set to 1 to transform, 2 to run and 3 to turn back. Run scale
    /// is 0.56 of normal.
    /// </summary>
    public class RobotCar
    {
        public const string RobotState = "transform";
        public const string CarState = "transform_car";
        const string animID = "animId";
        public Animator robotAnimator;
        GameObject robot;
        GameObject car;
        Transform robotTrans;
        static Vector3 Size_normal = Vector3.one * 1;
        static Vector3 Size_run = Vector3.one * 0.56f;
        public GameObject Robot
        {
            get { return robot; }
        }
        public RobotCar(GameObject robotObj, Transform parent)
        {
            robot = robotObj;
            robot.SetActive(false);
            car = parent.GetChild(0).gameObject;
            robotTrans = robot.transform;
            robotTrans.parent = parent;
            robotTrans.localPosition = Vector3.zero;
            robotTrans.localRotation = Quaternion.identity;
            robotAnimator = robotTrans.GetChild(0).GetComponent<Animator>();
        }
        public void ToRobot()
        {
            car.SetActive(false);
            robot.SetActive(true);
            // Camera moves toward RobotZoom's target pose while the robot is shown. ToCar and
            // Restore move it back.
            RobotZoom.instance.ZoomOut();
            robotAnimator.SetInteger(animID, 1);
            AudioManager.Instance.PlayAudio(224);
        }
        public void Run()
        {
            robotAnimator.SetInteger(animID, 2);
        }
        public void ToCar()
        {
            robotAnimator.SetInteger(animID, 3);
            AudioManager.Instance.PlayAudio(224);
            RobotZoom.instance.ZoomIn();
        }
        public void ShowCar()
        {
            car.SetActive(true);
            robot.SetActive(false);
        }
        public void Restore()
        {
            robotTrans.localScale = Size_normal;
            car.SetActive(true);
            robot.SetActive(false);
            RobotZoom.instance.ZoomIn();
        }
        public void ToNormalSize()
        {
            robotTrans.localScale = Size_normal;
        }
        public void ToRunSize()
        {
            robotTrans.localScale = Size_run;
        }
    }
}
