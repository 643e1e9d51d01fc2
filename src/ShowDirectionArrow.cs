/*
 * Shows an arrow on an inner ellipse of the screen that points toward the nearest enemy in
 * NewEnemy.m_EnemyList whenever that enemy is behind the camera or off screen. Start builds the
 * arrow texture under ArrowParent. Every fixed step, Show keeps or finds a target, places the
 * arrow where the line from the screen centre toward the target meets the ellipse, converts that
 * point into UI camera space and turns the arrow outward.
 */
using UnityEngine;


public class ShowDirectionArrow : MonoBehaviour
{
    public static GameObject mTargetArrow;
    private GameObject mArrowObj;
    private UITexture UItexture;
    private float ma;
    private float mb;
    private float mk;
    private float ma_multiple = 0.9f;
    private float mb_multiple = 0.9f;
    public GameObject ArrowParent;
    private float _n = 1;

    Vector3 _dir;
    Vector3 _pos;
    float _direction;
    Vector3 _proPos;
    Vector3 _screenPos;

    private GameObject mPlayer;

    private Vector3 _tmp;

    private float UIRate = 1;

    public Camera MyUICamera;

    void Start()
    {
        // Multiplies screen-pixel offsets into UI units; at 762 pixels tall it is 0.5.
        UIRate = 381f / Screen.height;
        mArrowObj = new GameObject();
        mArrowObj.SetActive(false);
        mArrowObj.layer = 5;
        UItexture = mArrowObj.AddComponent<UITexture>();
        UItexture.mainTexture = AssetManager.InstantiateObject("pics/sign_arrow") as Texture;
        float fbai = 50 / UIRate;
        UItexture.SetDimensions(40, 50);
        mArrowObj.transform.parent = ArrowParent.transform;
        mArrowObj.transform.localScale = Vector3.one;
        mArrowObj.name = "Arrow";

        // Semi-axes of the ellipse the arrow moves on, 90% of half the screen; e.g. a 1000 × 800
        // screen gives 450 and 360.
        ma = Screen.width / 2f * ma_multiple;
        mb = Screen.height / 2f * mb_multiple;

        mPlayer = GameObject.Find("MoveParent/WW2");

    }

    void FixedUpdate()
    {
        Show();
    }


    void SHowTest()
    {
        Debug.Log("主摄像机屏幕坐标" + Camera.main.WorldToScreenPoint(Input.mousePosition) + "UI屏幕坐标" + MyUICamera.WorldToScreenPoint(Input.mousePosition) + "UI视图坐标" + MyUICamera.ScreenToViewportPoint(Input.mousePosition) + "鼠标坐标" + Input.mousePosition);
    }


    /// <summary>
    /// Searches only when there is no target. The nearest enemy is then kept until it is destroyed
    /// or leaves the list, even if another comes closer.
    /// </summary>
    void Find()
    {
        if (mTargetArrow == null && NewEnemy.m_EnemyList.Count > 0)
        {
            float mindistance = float.MaxValue;
            float mCurrentDistance = 0;
            foreach (GameObject ins in NewEnemy.m_EnemyList)
            {
                mCurrentDistance = Vector3.Distance(ins.transform.position, mPlayer.transform.position);
                if (mCurrentDistance < mindistance)
                {
                    mindistance = mCurrentDistance;
                    mTargetArrow = ins;

                }
            }
        }

    }

    void Show()
    {
        if (mTargetArrow == null || !NewEnemy.m_EnemyList.Contains(mTargetArrow))
        {
            Find();
            // The arrow stays hidden on the step that picks a new target.
            mArrowObj.SetActive(false);
            return;
        }



        _tmp = Camera.main.WorldToScreenPoint(mTargetArrow.transform.position);
        // In front of the camera (z > 0), the arrow shows only when the target is off screen.
        // Behind the camera the projection is mirrored, so _n flips the side the arrow goes to.
        if (_tmp.z > 0)//在摄像机前头
        {
            _n = -1;
            if (_tmp.x > Screen.width || _tmp.y > Screen.height || _tmp.x < 0 || _tmp.y < 0)
            {
                mArrowObj.SetActive(true);
            }
            else
            {
                mArrowObj.SetActive(false);
                return;             //箭头消失去
            }

        }
        else
        {
            _n = 1;
        }

        mArrowObj.SetActive(true);
        _dir = _tmp - new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        _pos = Vector3.zero;

        _direction = 0f;
        if (_dir.x == 0)
        {
            _pos.x = 0;
            if (_dir.y >= 0)
            {
                _pos.y = mb;
                _direction = 0;
            }
            else if (_dir.y < 0)
            {
                _pos.y = -mb;
                _direction = 180;
            }
        }
        else
        {
            mk = _dir.y / _dir.x;
            _direction = Mathf.Atan(mk);
            _direction = _direction / Mathf.PI * 180 + 90;
            if (_dir.x > 0)
            {
                // Meets the ellipse x²/a² + y²/b² = 1 along slope mk. On the 450 × 360 ellipse, a
                // target straight right and in front gives mk 0 and x 450, i.e. screen (950, 400).
                _pos.x = -_n * Mathf.Sqrt(1 / (1 / ma / ma + mk * mk / mb / mb));
                _pos.y = mk * _pos.x;
                _direction = _direction / Mathf.PI * 180 + _n * 90;
            }
            else
            {
                _pos.x = _n * Mathf.Sqrt(1 / (1 / ma / ma + mk * mk / mb / mb));
                _pos.y = mk * _pos.x;
                _direction = _direction / Mathf.PI * 180 - _n * 90;
            }
        }
        _pos.z = 0;
        _pos += new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        // Converts main-camera screen space to viewport, then to UI-camera screen space, then
        // takes it as an offset from the UI camera's centre, scaled by UIRate below.
        _proPos = Camera.main.ScreenToViewportPoint(_pos);
        _screenPos = MyUICamera.ViewportToScreenPoint(_proPos);
        _screenPos -= new Vector3(MyUICamera.pixelWidth / 2f, MyUICamera.pixelHeight / 2f, 0);

        mArrowObj.transform.localPosition = _screenPos * UIRate;

        if (_screenPos.x == 0)
        {
            if (_screenPos.y > 0)
            {
                _direction = 0;
            }
            else
            {
                _direction = 180;
            }
        }
        else
        {

            // Turns the arrow's up axis from the centre toward its position: straight up gives 0,
            // right -90, left 90 and down 180.
            _direction = Mathf.Atan(_screenPos.y / _screenPos.x);
            if (_screenPos.x > 0)
            {
                _direction = _direction / Mathf.PI * 180 - 90;
            }
            else
            {
                _direction = _direction / Mathf.PI * 180 + 90;
            }
        }

        mArrowObj.transform.localEulerAngles = new Vector3(0, 0, _direction);


    }

}
