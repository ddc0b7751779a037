/*
 * Holds the scene object names of the corridor door masters, plus the two child names, Active and
 * NonActive, that door-opening code toggles to switch a door between its shut and its open look.
 */
using UnityEngine;

public class CorridorDoorNames {
    public static readonly string EtceteraDoorName = "EtceteraDoorMaster";
    public static readonly string BoomenieDoorName = "Door_Boomenie_Master";
    public static readonly string DierieDoorName = "Door_Dierie_Master";
    public static readonly string VernieDoorName = "Door_Vernie_Master";
    public static readonly string QuestieDoorName = "Door_Questie_Master";
    public static readonly string AquarieDoorName = "DoorAquarieMaster";
    public static readonly string PlanetapieDoorName = "DoorPlanetapieMaster";
    public static readonly string ActiveName = "Active";
    public static readonly string NonActiveName = "NonActive";
}
