/*
 * Registers the story's time locks with TimelockManager in a single call: InitialiseTimelocks
 * builds a dictionary from TimeLockId strings to TimeLock entries and hands it to AddTimelocks.
 * TimeLockId supplies the keys as static readonly strings, which C# initialises on first access
 * before the dictionary reads them. Each entry pairs a week number with message, reminder and
 * purchased-message strings that follow one naming pattern.
 */
namespace Lornevel.Story {
    public static class TimeLocks {
        /// <summary>
        /// Holds no state. Each call builds a new 21-entry dictionary, made of five groups of four
        /// plus one single entry, and passes all of it to the manager at once.
        /// </summary>
        public static void InitialiseTimelocks() {
            // The singleton is fetched before the dictionary is built, and the entries reach it
            // only through the AddTimelocks call at the end.
            TimelockManager manager = MonoSingleton<TimelockManager>.Instance;
            // Collection-initializer entries are added with Add, so two keys with the same string
            // value would throw ArgumentException while building. The four-entry groups use WeekId
            // 4, 12, 20 and 27, except AA3, which uses 19; PA1 uses 4. Each string follows
            // Timelock_<Kind>_<group code>; for example, QA2 gives Timelock_Message_QA2,
            // Timelock_Reminder_QA2 and Timelock_Purchased_QA2.
            var timelocks = new System.Collections.Generic.Dictionary<string, TimelockManager.TimeLock>() {
                { TimeLockId.DA1_Almonds, new TimelockManager.TimeLock() { WeekId = 4, Message = "Timelock_Message_DA1", Reminder="Timelock_Reminder_DA1", PurchasedMessage="Timelock_Purchased_DA1"} },
                { TimeLockId.DA2_Ovenmitts, new TimelockManager.TimeLock() { WeekId = 12, Message = "Timelock_Message_DA2", Reminder="Timelock_Reminder_DA2", PurchasedMessage="Timelock_Purchased_DA2"} },
                { TimeLockId.DA3_DragonBaby, new TimelockManager.TimeLock() { WeekId = 20, Message = "Timelock_Message_DA3", Reminder="Timelock_Reminder_DA3", PurchasedMessage="Timelock_Purchased_DA3"} },
                { TimeLockId.DA4_MouseShoes, new TimelockManager.TimeLock() { WeekId = 27, Message = "Timelock_Message_DA4", Reminder="Timelock_Reminder_DA4", PurchasedMessage="Timelock_Purchased_DA4"} },

                { TimeLockId.BA1_GigaBalloons, new TimelockManager.TimeLock() { WeekId = 4, Message = "Timelock_Message_BA1", Reminder="Timelock_Reminder_BA1", PurchasedMessage="Timelock_Purchased_BA1"} },
                { TimeLockId.BA2_LunaMagnifyingGlass, new TimelockManager.TimeLock() { WeekId = 12, Message = "Timelock_Message_BA2", Reminder="Timelock_Reminder_BA2", PurchasedMessage="Timelock_Purchased_BA2"} },
                { TimeLockId.BA3_ForestCows, new TimelockManager.TimeLock() { WeekId = 20, Message = "Timelock_Message_BA3", Reminder="Timelock_Reminder_BA3", PurchasedMessage="Timelock_Purchased_BA3"} },
                { TimeLockId.BA4_FoamballEgg, new TimelockManager.TimeLock() { WeekId = 27, Message = "Timelock_Message_BA4", Reminder="Timelock_Reminder_BA4", PurchasedMessage="Timelock_Purchased_BA4"} },

                { TimeLockId.QA1_Sibold, new TimelockManager.TimeLock() { WeekId = 4, Message = "Timelock_Message_QA1", Reminder="Timelock_Reminder_QA1", PurchasedMessage="Timelock_Purchased_QA1"} },
                { TimeLockId.QA2_Heron, new TimelockManager.TimeLock() { WeekId = 12, Message = "Timelock_Message_QA2", Reminder="Timelock_Reminder_QA2", PurchasedMessage="Timelock_Purchased_QA2"} },
                { TimeLockId.QA3_HeksHellehemels, new TimelockManager.TimeLock() { WeekId = 20, Message = "Timelock_Message_QA3", Reminder="Timelock_Reminder_QA3", PurchasedMessage="Timelock_Purchased_QA3"} },
                { TimeLockId.QA4_SpeurneusResearch, new TimelockManager.TimeLock() { WeekId = 27, Message = "Timelock_Message_QA4", Reminder="Timelock_Reminder_QA4", PurchasedMessage="Timelock_Purchased_QA4"} },

                { TimeLockId.VA1_ShipHamster, new TimelockManager.TimeLock() { WeekId = 4, Message = "Timelock_Message_VA1", Reminder="Timelock_Reminder_VA1", PurchasedMessage="Timelock_Purchased_VA1"} },
                { TimeLockId.VA2_DigTunnel, new TimelockManager.TimeLock() { WeekId = 12, Message = "Timelock_Message_VA2", Reminder="Timelock_Reminder_VA2", PurchasedMessage="Timelock_Purchased_VA2"} },
                { TimeLockId.VA3_BalloonCastle, new TimelockManager.TimeLock() { WeekId = 20, Message = "Timelock_Message_VA3", Reminder="Timelock_Reminder_VA3", PurchasedMessage="Timelock_Purchased_VA3"} },
                { TimeLockId.VA4_OrderRollerblades, new TimelockManager.TimeLock() { WeekId = 27, Message = "Timelock_Message_VA4", Reminder="Timelock_Reminder_VA4", PurchasedMessage="Timelock_Purchased_VA4"} },

                { TimeLockId.AA1_VortexGenerator, new TimelockManager.TimeLock() { WeekId = 4, Message = "Timelock_Message_AA1", Reminder="Timelock_Reminder_AA1", PurchasedMessage="Timelock_Purchased_AA1"} },
                { TimeLockId.AA2_MemoDecidingToSwim, new TimelockManager.TimeLock() { WeekId = 12, Message = "Timelock_Message_AA2", Reminder="Timelock_Reminder_AA2", PurchasedMessage="Timelock_Purchased_AA2"} },
                { TimeLockId.AA3_WaitForRiverFlow, new TimelockManager.TimeLock() { WeekId = 19, Message = "Timelock_Message_AA3", Reminder="Timelock_Reminder_AA3", PurchasedMessage="Timelock_Purchased_AA3"} },
                { TimeLockId.AA4_ShippingAquamarines, new TimelockManager.TimeLock() { WeekId = 27, Message = "Timelock_Message_AA4", Reminder="Timelock_Reminder_AA4", PurchasedMessage="Timelock_Purchased_AA4"} },

                { TimeLockId.PA1_ChargingGlasses, new TimelockManager.TimeLock() { WeekId = 4, Message = "Timelock_Message_PA1", Reminder="Timelock_Reminder_PA1", PurchasedMessage="Timelock_Purchased_PA1"} },
            };
            // The dictionary is a local and is not held by this class after the call.
            manager.AddTimelocks(timelocks);
        }
    }

    /// <summary>
    /// Key strings for the entries above. InitialiseTimelocks reads each field, so changing a value
    /// changes the key the manager receives.
    /// </summary>
    public static class TimeLockId {
        public static readonly string DA1_Almonds = "DA1_Almonds";
        public static readonly string DA2_Ovenmitts = "DA2_Ovenmitts";
        /// <summary>
        /// The value is "A3_DragonBaby", without the D that the field name and the other DA values
        /// carry; the dictionary key is this value.
        /// </summary>
        public static readonly string DA3_DragonBaby = "A3_DragonBaby";
        /// <summary>
        /// Likewise, the value here is "A4_MouseShoes" rather than one with a DA4 prefix.
        /// </summary>
        public static readonly string DA4_MouseShoes = "A4_MouseShoes";

        public static readonly string BA1_GigaBalloons = "BA1_GigaBalloons";
        public static readonly string BA2_LunaMagnifyingGlass = "BA2_LunaMagnifyingGlass";
        public static readonly string BA3_ForestCows = "BA3_ForestCows";
        public static readonly string BA4_FoamballEgg = "BA4_FoamballEgg";

        public static readonly string QA1_Sibold = "QA1_Sibold";
        public static readonly string QA2_Heron = "QA2_Heron";
        public static readonly string QA3_HeksHellehemels = "QA3_HeksHellehemels";
        public static readonly string QA4_SpeurneusResearch = "QA4_SpeurneusResearch";

        public static readonly string VA1_ShipHamster = "VA1_ShipHamster";
        public static readonly string VA2_DigTunnel = "VA2_DigTunnel";
        public static readonly string VA3_BalloonCastle = "VA3_BalloonCastle";
        public static readonly string VA4_OrderRollerblades = "VA4_OrderRollerblades";

        public static readonly string AA1_VortexGenerator = "AA1_VortexGenerator";
        public static readonly string AA2_MemoDecidingToSwim = "AA2_MemoDecidingToSwim";
        public static readonly string AA3_WaitForRiverFlow = "AA3_WaitForRiverFlow";
        public static readonly string AA4_ShippingAquamarines = "AA4_ShippingAquamarines";

        /// <summary>
        /// PA1 is the only id in its group.
        /// </summary>
        public static readonly string PA1_ChargingGlasses = "PA1_ChargingGlasses";
    }
}
