// Game event ids raised by GameInit.
using UnityBase.Event;

public static class GameDefine
{
    public enum GameEvent
    {
        AsyncDownloadProcess = EvtEnum.PART_PACKAGE_PRG,
        AsyncDownload = EvtEnum.PART_PACKAGE_DOWNLOAD,
        PartPackageFinished = EvtEnum.PART_PACKAGE_DONE
    }
}
