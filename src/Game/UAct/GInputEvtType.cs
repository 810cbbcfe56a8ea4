// Scene input event ids, equal to UnityBase.UAct.ActType.
using UnityBase.UAct;

namespace Game.UAct
{
    public enum GInputEvtType
    {
        none = 0,
        SceneClickDown = ActType.Down,
        SceneClickUp = ActType.Up,
        MapClick = ActType.ClickGround,
        SceneObjClick = ActType.ClickSceneObj,
        SceneOtherClick = ActType.ClickUnknow
    }
}
