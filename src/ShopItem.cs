/*
 * Fills one shop list entry from cfg_TuoLuoBase. ConstructFromXML caches child objects and a
 * GoWrapper and must run before setButtonInfo. That method marks the selected entry and sets the
 * ownership look from a PlayerPrefs flag. Ids below 100 show an icon, price and number, while ids
 * of 100 or more are sets whose 3D model setShowModel loads. OnUpdate then shows that model only
 * while it sits low enough in the world.
 */
using UnityEngine;
using FairyGUI;
public class ShopItem : GButton
{
    private Controller _c_tuoluo;
    private GImage _select;
    private GLoader _TL_type;
    private GGraph _model;
    private GoWrapper _goWrapper;
    int tlid;
    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);

        _c_tuoluo = GetController("c_tuoluo");
        _select = GetChild("select").asImage;
        _TL_type = GetChild("TL_type").asLoader;
        _model = GetChild("model").asGraph;
        _goWrapper = new GoWrapper();
    }
    public void setButtonInfo(int _tuoluoId, int select_TLID)
    {
        TuoLuoBase tuoLuoBase = DataManager.cfg_TuoLuoBase[_tuoluoId];
        _select.visible = _tuoluoId == select_TLID;
        // Ids above 99 select controller index 0, the same split as the >= 100 checks below.
        _c_tuoluo.selectedIndex = _tuoluoId > 99 ? 0 : 1;
        tlid = _tuoluoId;

        setShowModel(tuoLuoBase);

        if (_tuoluoId >= 100)
        {

            string[] _mtuoluo_Ids = tuoLuoBase.Gold.Split(',');
            int _owned_number = 0;
            // Gold holds an inclusive "first,last" range of member ids, so "3,6" gives 4 members,
            // and the set's own flag is stored once all are owned; a value without two integers
            // makes the parse or index throw.
            int _set_number = int.Parse(_mtuoluo_Ids[1]) - int.Parse(_mtuoluo_Ids[0])+1;
            for (int i = int.Parse(_mtuoluo_Ids[0]); i <=int.Parse(_mtuoluo_Ids[1]); i++)
            {
                if (PlayerPrefs.GetInt(DataCounts.Data_tuoluo_id + i) == 1)
                {
                    _owned_number++;
                }
            }
            if (_owned_number == _set_number)
            {
                PlayerPrefs.SetInt(DataCounts.Data_tuoluo_id + _tuoluoId, 1);
            }
            GetChild("icon").visible = false;
            _TL_type.url = ResPath.Res_Common + tuoLuoBase.Name;
        }
        else
        {
            GetChild("icon").visible = true;
            this.icon = ResPath.Res_Common + tuoLuoBase.Icon;
            this.title = tuoLuoBase.Gold;
            this.GetChild("number").text = _tuoluoId.ToString();
        }

        // A flag of 1 shows the entry as owned at full color; otherwise the price parts show and
        // the icon moves up 26, tinted black at 0.8 alpha.
        if (PlayerPrefs.GetInt(DataCounts.Data_tuoluo_id + _tuoluoId) == 1)
        {
            GetChild("n5").visible = false;
            GetChild("title").visible = false;
            GetChild("icon").position = new Vector3(11, 0, 0);
			GetChild("icon").asLoader.color = Color.white;
            GetChild("icon").asLoader.alpha = 1f;
		}
		else
        {
            GetChild("n5").visible = true;
            GetChild("title").visible = true;
            GetChild("icon").position = new Vector3(11, -26, 0);
            GetChild("icon").asLoader.color = Color.black;
            GetChild("icon").asLoader.alpha = 0.8f;
        }
    }

    public void setShowModel(TuoLuoBase _tuoLuoBase)
    {
        if (_tuoLuoBase.ID >= 100)
        {
            // An earlier model is destroyed first, so each call for a set instantiates a fresh
            // copy from Resources.
            if (_goWrapper.wrapTarget)
            {
                Object.Destroy(_goWrapper.wrapTarget);
                _goWrapper.wrapTarget = null;
            }
            if (_goWrapper.wrapTarget == null)
            {
                GameObject _gameobject = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/TuoLuo/gyro_"+_tuoLuoBase.Icon));
                _gameobject.transform.localPosition = new Vector3(0, 0, 500);
                _gameobject.transform.localScale = Vector3.one * 120;
                _gameobject.transform.localEulerAngles = new Vector3(-120, 0, 0);

                _goWrapper.wrapTarget = _gameobject;
                _model.SetNativeObject(_goWrapper);
            }
        }
        else
        {
            // For an id below 100, a model left from an earlier call is only deactivated, not
            // destroyed.
            if (_goWrapper.wrapTarget)
            {
                _goWrapper.wrapTarget.gameObject.SetActive(false);
                _goWrapper.supportStencil = true;
            }
        }

    }
    protected override void OnUpdate()
    {
        if (tlid >= 100 && _goWrapper.wrapTarget)
        {
            // The model stays active only while its world y is -2 or lower.
            if (_goWrapper.wrapTarget.transform.position.y > -2)
            {
                _goWrapper.wrapTarget.gameObject.SetActive(false);
            }
            else
            {
                _goWrapper.wrapTarget.gameObject.SetActive(true);
            }
        }
    }
}
