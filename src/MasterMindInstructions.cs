/*
 * Shows step-by-step hints as the player progresses: pick a color when the game starts, pick a
 * slot after a color is chosen, and press the button when a row is first full. Each hint appears
 * at most once for the lifetime of this component, is hidden by the next step, and every hint is
 * hidden whenever a code is validated. The two feedback hints are only ever hidden here, never
 * shown.
 */
using UnityEngine;
using Lornevel;

public class MasterMindInstructions : MonoBehaviour
{
    public GameObject PickAColor;
    public GameObject PickASlot;
    public GameObject PressButton;
    public GameObject CompletelyCorrectInstruction;
    public GameObject ColorCorrectInstruction;

    /// <summary>
    /// These flags make each hint one-shot; they are never reset, so a hint shown once does not
    /// appear again on this object.
    /// </summary>
    private bool _gameStartedShown;
    private bool _slotInstructionShown;
    private bool _fullRowShown;

    void Awake()
    {
        // Every hint starts hidden, before any message arrives.
        HideAll();

        Messenger.AddListener(MasterMindMessages.GameStarted, OnMasterMindStarted);
        Messenger.AddListener<MasterMindColor>(MasterMindMessages.ColorPicked, OnColorPicked);
        Messenger.AddListener(MasterMindMessages.SlotFilled, OnSlotFilled);
        Messenger.AddListener(MasterMindMessages.FullRow, OnFullRow);
        Messenger.AddListener(MasterMindMessages.CodeValidated, HideAll);
    }

    private void HideAll()
    {
        PickAColor.SetActive(false);
        PickASlot.SetActive(false);
        PressButton.SetActive(false);
        CompletelyCorrectInstruction.SetActive(false);
        ColorCorrectInstruction.SetActive(false);
    }

    private void OnMasterMindStarted()
    {
        if (!_gameStartedShown)
        {
            PickAColor.SetActive(true);
            _gameStartedShown = true;
        }
    }

    private void OnColorPicked(MasterMindColor color)
    {
        // Picking a color always dismisses the first hint, even when it is already hidden.
        PickAColor.SetActive(false);

        if (!_slotInstructionShown)
        {
            PickASlot.SetActive(true);
            _slotInstructionShown = true;
        }
    }

    private void OnSlotFilled()
    {
        // Filling a slot only hides the slot hint; it never shows anything.
        PickASlot.SetActive(false);
    }

    private void OnFullRow()
    {
        if (!_fullRowShown)
        {
            // This hint is hidden again by HideAll on CodeValidated.
            PressButton.SetActive(true);
            _fullRowShown = true;
        }
    }

    private void OnDestroy()
    {
        // The same handlers are removed so later broadcasts do not reach a destroyed object.
        Messenger.RemoveListener(MasterMindMessages.GameStarted, OnMasterMindStarted);
        Messenger.RemoveListener<MasterMindColor>(MasterMindMessages.ColorPicked, OnColorPicked);
        Messenger.RemoveListener(MasterMindMessages.SlotFilled, OnSlotFilled);
        Messenger.RemoveListener(MasterMindMessages.FullRow, OnFullRow);
        Messenger.RemoveListener(MasterMindMessages.CodeValidated, HideAll);
    }
}
