/*
 * Integer event identifiers held as constants so that code raising an event and code listening for
 * it can share one number. Values are grouped into numeric ranges by area, and no two constants
 * share a value.
 */
using System;
using UnityEngine;

namespace UnityBase.Event
{
  public class EvtEnum
  {
    /// <summary>
    /// Values 1 to 13 cover lifecycle, screen, resource and part-package download events; 2, 8 and
    /// 9 are left unassigned here.
    /// </summary>
    public const int CS_TEST_EVENT = 1;
    public const int ON_UI_SCREEN_SIZE_CHANGE = 3;//屏幕缩放
    public const int ON_GAME_PAUSE = 4;//暂停
    public const int ON_GAME_FOCUS = 5;//切换后台
    public const int ON_GAME_QUIT = 6;//退出游戏
    public const int ON_RESOURCE_INITED = 7;//资源初始化完成
    public const int ON_PERFORMANCE_SCORE = 10;//性能评分改变
    public const int PART_PACKAGE_PRG = 11;//分包下载进度
    public const int PART_PACKAGE_DOWNLOAD = 12;//分包下载开始
    public const int PART_PACKAGE_DONE = 13;//分包下载结束

    //NetWork Event
    public const int Connect = 101;
    public const int Exception = 102;
    public const int Disconnect = 103;
    public const int ConnectFailed = 104;

    public const int CS_GB_MAIN_BODY_ATTACHED = 1001;
    public const int CS_GB_ANIMATION_START = 1002;
    public const int CS_GB_ANIMATION_END = 1003;
    public const int CS_GB_ANIMATION_CHIP_NULL = 1004;
    public const int CS_GB_ANIMATION_CHANGE = 1005;
    public const int CS_GB_ACTION_START = 1006;
    public const int CS_GB_ACTION_END = 1007;
    public const int CS_GB_ACTION_CHANGE = 1008;
    public const int CS_GB_MOVE_COMPLETE = 1009;
    public const int CS_GB_POSITION_CHANGE = 1010;
    /// <summary>
    /// Unlike its neighbours this is static readonly rather than const, so it cannot be used as a
    /// switch case label, and callers read its value at run time instead of having it copied in at
    /// compile time.
    /// </summary>
    public static readonly int CS_MODEL_MAT_SET_UP = 1101;

    public const int TASK_TRIGGER_START = 2001;
    public const int TASK_TRIGGER_BREAK = 2002;
    public const int TASK_TRIGGER_COMPLETE = 2003;
    public const int GEN_MONSTER_TRIGGER_START = 2004;
    public const int GEN_MONSTER_TRIGGER_BREAK = 2005;
    public const int GEN_MONSTER_TRIGGER_COMPLETE = 2006;
    public const int TRAP_TRIGGER_ENTER = 2007;
    public const int TRAP_TRIGGER_EXIT = 2008;
    /// <summary>
    /// Joystick events use the 3000 range, kept apart from the 2000-range trigger events above.
    /// </summary>
    public const int JOYSTICK_START_MOVE = 3001;
    public const int JOYSTICK_MOVE = 3002;
    public const int JOYSTICK_END_MOVE = 3003;

    /// <summary>
    /// Advertisement events span 8200 to 8204, and 8301 is already taken just below.
    /// </summary>
    public const int WATCH_ADVERTISEMENT_END = 8200;
    public const int WATCH_ADVERTISEMENT_LOAD_FAILED = 8201;//视频加载失败
    public const int WATCH_ADVERTISEMENT_PLAY_FAILED = 8202;//视频播放失败
    public const int WATCH_ADVERTISEMENT_START = 8203;//视频开始播放
    public const int WATCH_ADVERTISEMENT_COMPLETED = 8204;//视频播放完成（成功）

    public const int UI_ADAPTER_SIZE = 8301;// UI 适配屏幕大小

    public const int CS_TEST_RETURN_EVENT = 9000;
    public const int BOX_COLLIDER_CLICK_HANDLE = 9999;

    //   -- lua
    public const int CS_LUA_SPLIT = 10000;
    /// <summary>
    /// Every identifier above the 10000 split value is below it; this one and 19000 are at or above
    /// it.
    /// </summary>
    public const int LUA_TEST_EVENT = 10001;

    //   -- cs
    public const int LUA_TEST_RETURN_EVENT = 19000;
  }
}
