/*
 * Runs the pipe-laying rounds. It builds a grid of PieceSlot objects, a queue of random pieces
 * beside it, a start slot in the left column and an end slot in the right column, each in a random
 * row. A click on a grid slot moves the front queue piece into that slot. The first click of a
 * round starts the fluid, and in Mole mode it also starts the mole. TraversalDone receives each
 * slot and side where fluid leaves a piece, and either passes the flow on to the neighbouring slot
 * or ends the round as won or failed. A failed round before MAXTRIES clears the field, and
 * TryAgain rebuilds it with SetupGame.
 */
using Lornevel;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GridController : MonoBehaviour
{
    /// <summary>
    /// While this is true, DoSetPiece ignores clicks. SetupGame clears it, and GameWon and GameOver
    /// set it again.
    /// </summary>
    private bool _inMenu = true;

    public static readonly float PieceDestroyTime = 1f;
    public static readonly float FluidStartTime = 5f;
    private static readonly float PreviewOffset = 5f;
    /// <summary>
    /// GameOver clears the field for another try while _currentTry is below this. With 3, the third
    /// failed round floods the water and ends the game.
    /// </summary>
    private static readonly int MAXTRIES = 3;

    /// <summary>
    /// Distance in world units between neighbouring grid slot centres along x and z.
    /// </summary>
    private readonly float gridSizeMultiplier = 1.1f;
    /// <summary>
    /// Distance along z between neighbouring queue slots.
    /// </summary>
    private readonly float queueSizeMultiplier = 0.85f;

    public BasePipePiece[] pieceLibrary;
    public BasePipePiece startPiece;
    public BasePipePiece endPiece;
    public PieceSlot PieceSlot;

    public Transform gridBottomLeft;
    public Transform queuebottomLeft;
    public int queueLength = 5;
    public int gridWidth = 6;
    public int gridHeight = 4;

    public GameObject animatedWater;
    public Camera gridCamera;
    public float mobileCameraSize = 4f;

    private PieceSlot[,] _grid;
    private PieceSlot[] _pieceQueue;
    /// <summary>
    /// Preview copy of the front queue piece. It is parked at (100,100,100) until MouseOver moves
    /// it above the hovered slot.
    /// </summary>
    private BasePipePiece _outlinePiece;
    private Transform _queueContainer;
    private GameObject _gridContainer;

    public DiggingMole DiggingMole { get; private set; }

    public GameObject mole;

    public bool destroyingPiece;
    /// <summary>
    /// Static, so every GridController instance shares this count.
    /// </summary>
    private static int _currentTry;

    /// <summary>
    /// True from SetupGame until the first placed piece of the round. OnPieceClicked clears it so
    /// the flow starts only once per round.
    /// </summary>
    private bool _setup;
    /// <summary>
    /// Set by CheckIfSolved once a connected path to the end exists. OnPieceClicked then refuses
    /// further placements.
    /// </summary>
    private bool _solved;
    private PieceSlot _startSlot;
    private PieceSlot _endSlot;
    /// <summary>
    /// The piece the fluid is currently in. CheckIfSolved resets its animation when the path is
    /// found.
    /// </summary>
    private BasePipePiece _fillingPiece;

    /// <summary>
    /// Listeners are added here and removed in OnDestroy, so Messenger holds no handler of a
    /// destroyed controller.
    /// </summary>
    private void Awake()
    {
        Messenger.AddListener(LekkendeLeidingMessages.GameStarted, OnGameStarted);
        Messenger.AddListener(LekkendeLeidingMessages.TryAgain, OnTryAgain);
    }

    public void OnGameStarted()
    {
        // Reset before SetupGame, whose _currentTry++ counts the first round as 1, so failures
        // retry while the count stays below MAXTRIES.
        _currentTry = 0;
        SetupGame();
        if (Application.isMobilePlatform && gridCamera != null)
        {
            gridCamera.orthographicSize = mobileCameraSize;
        }
    }

    private void SetupGame()
    {
        GenerateGrid();
        GenerateQueue();
        SetStartNode();
        SetEndNode();

        LekkendeLeidingMode mode = LekkendeLeidingController.Instance.GameMode;
        if (mode == LekkendeLeidingMode.Mole)
        {
            GenerateMole();
        }
        _currentTry++;
        _setup = true;
        _inMenu = _solved = false;
        // Restores normal fluid speed, because CheckIfSolved switches the shared speed to
        // solvedTraversalTime in a solved round.
        BasePipePiece.traversalTime = BasePipePiece.normalTraversalTime;
    }

    private void MoveRisingWater()
    {
        // Each retry raises the water plane 0.4 units along z over 3 seconds. FloodWater moves it
        // 6 units over 5 seconds when the game is lost.
        if (animatedWater != null)
        {
            iTween.MoveTo(animatedWater, iTween.Hash(iTweenX.position, animatedWater.transform.position + new Vector3(0, 0, 0.4f), iTweenX.time, 3f, iTweenX.easeType, iTween.EaseType.easeInOutCubic));
        }
    }

    private void FloodWater()
    {
        if (animatedWater != null)
        {
            iTween.MoveTo(animatedWater, iTween.Hash(iTweenX.position, animatedWater.transform.position + new Vector3(0, 0, 6f), iTweenX.time, 5f, iTweenX.easeType, iTween.EaseType.easeInOutCubic));
        }
    }

    private void GenerateGrid()
    {
        // Indexed [x, z]: x runs over columns from gridBottomLeft and z over rows. With a 6 by 4
        // grid and 1.1 spacing, slot [5, 3] sits at gridBottomLeft plus (5.5, 0, 3.3).
        _grid = new PieceSlot[gridWidth, gridHeight];
        _gridContainer = new GameObject("GridContainer");
        for (int z = 0; z < gridHeight; z++)
        {
            for (int x = 0; x < gridWidth; x++)
            {
                PieceSlot newSlot = Instantiate(
                    PieceSlot,
                    gridBottomLeft.transform.position + new Vector3(x * gridSizeMultiplier, 0, z * gridSizeMultiplier), 
                    Quaternion.identity
                );
                newSlot.GridController = this;
                AssignBaseToGrid(newSlot, x, z);
                newSlot.transform.parent = _gridContainer.transform;
            }
        }
    }

    private void AssignBaseToGrid(PieceSlot p, int x, int z)
    {
        _grid[x, z] = p;
        p.SetCoordinates(x, z);
    }

    private void GenerateQueue()
    {
        _pieceQueue = new PieceSlot[queueLength];
        _queueContainer = new GameObject("QueueContainer").transform;
        // Index 0 sits at queuebottomLeft and is the next piece placed. Each higher index lies
        // queueSizeMultiplier further along z. With 5 slots, index 4 is 3.4 units away.
        for (int z = queueLength - 1; z >= 0; z--)
        {
            PieceSlot newSlot = Instantiate(
                PieceSlot,
                queuebottomLeft.transform.position + new Vector3(0, 0, z * queueSizeMultiplier),
                Quaternion.identity
            );
            newSlot.SetPiece(pieceLibrary[Random.Range(0, pieceLibrary.Length)]);
            _pieceQueue[z] = newSlot;
            _pieceQueue[z].transform.parent = _queueContainer;
            // Queue pieces are shown at 0.7 scale. SetScaleForGrid raises them to 1.1 once they
            // are placed on the grid.
            _pieceQueue[z].MyPiece.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            _pieceQueue[z].GridController = this;
            _pieceQueue[z].MyPiece.isInQueue = true;
        }
        // A preview from an earlier round is removed before a new one is made from the current
        // front piece.
        if (_outlinePiece)
        {
            Destroy(_outlinePiece.gameObject);
        }
        _outlinePiece =  Instantiate(_pieceQueue[0].MyPiece);
        SetScaleForGrid(_outlinePiece);
        _outlinePiece.transform.position = new Vector3(100, 100, 100);
        _outlinePiece.PathPreview.SetToPreviewMode();

        // The front and back queue slots are shifted 0.3 units along x, toward +x and -x.
        // MoveQueuePieces keeps these shifts for the new front and back slots.
        _pieceQueue[0].transform.position += new Vector3(0.3f, 0, 0);
        _pieceQueue[_pieceQueue.Length-1].transform.position += new Vector3(-0.3f, 0, 0);
    }

    private void SetStartNode()
    {
        // The start slot is always in column 0 and the end slot in column gridWidth - 1. Only the
        // row is random.
        _startSlot = _grid[0, Random.Range(0, gridHeight)];
        _startSlot.SetPiece(startPiece);
        _fillingPiece = startPiece;
    }

    private void SetEndNode()
    {
        _endSlot = _grid[gridWidth - 1, Random.Range(0, gridHeight)];
        _endSlot.SetPiece(endPiece);
    }

    private void GenerateMole()
    {
        // Spawns the mole at the first point of the digging path of the start piece's first
        // traversal. The yaw of 90 degrees turns its forward axis toward +x.
        Vector3 moleTunnelStart = _startSlot.MyPiece.traversals[0].moleTunnelPiece.diggingPath[0].position;
        GameObject spawnedMole = Instantiate(mole, moleTunnelStart, Quaternion.Euler(0, 90f, 0));
        DiggingMole = spawnedMole.GetComponent<DiggingMole>();
    }

    /// <summary>
    /// Steps one cell from aPieceSlot toward endPoint, where Top is +z and Right is +x. For
    /// example, fluid leaving [2, 1] at Right is checked against [3, 1], which it enters from Left.
    /// </summary>
    public void TraversalDone(PieceSlot aPieceSlot, ConnectionLeiding endPoint)
    {
        int x = aPieceSlot.X;
        int z = aPieceSlot.Z;
        switch (endPoint)
        {
            case ConnectionLeiding.Top:
                z++;
                break;
            case ConnectionLeiding.Down:
                z--;
                break;
            case ConnectionLeiding.Left:
                x--;
                break;
            case ConnectionLeiding.Right:
                x++;
                break;
        }
        // The bounds checks come first, so _grid is indexed only when the neighbour exists.
        // Leaving the grid, or reaching an empty slot, loses the round.
        if (z < 0 || z == gridHeight || x < 0 || x == gridWidth || _grid[x,z].IsEmpty)
        {
            GameOver();
        }
        else if (_grid[x, z].IsEndNode && _grid[x, z].MyPiece.GetExitPoint(FlipConnection(endPoint)) != ConnectionLeiding.NONE)
        {
            GameWon();
        }
        else if (_grid[x, z].HasFluid && _grid[x, z].MyPiece.traversals.Length == 1)
        {
            GameOver();
        }
        else if (!_grid[x, z].TryStartFluid(FlipConnection(endPoint)))
        {
            GameOver();
        }
        else
        {
            _fillingPiece = _grid[x, z].MyPiece;
        }
    }

    public void OnPieceClicked(GameObject pieceBaseObject)
    {
        // Clicks are ignored while ClearField is running, after the round is solved, or while the
        // help or exit screen is shown.
        if (destroyingPiece || _solved || !LekkendeLeidingController.Instance.IsInteractable)
        {
            return;
        }
        PieceSlot slot = pieceBaseObject.GetComponent<PieceSlot>();
        // Slots holding fluid, and the start and end slots, cannot be replaced.
        if (slot.HasFluid || slot.IsStartNode || slot.IsEndNode)
        {
            return;
        }
        DoSetPiece(slot);

        // The first accepted placement of a round starts the fluid at the start slot, starts the
        // mole if one exists, and announces WaterStartedRunning.
        if (_setup)
        {
            _setup = false;
            _startSlot.ForceStart();
            if (DiggingMole != null)
            {
                DiggingMole.StartDigging();
            }
            Messenger.Broadcast(LekkendeLeidingMessages.WaterStartedRunning);
        }
    }

    private void DoSetPiece(PieceSlot aPieceSlot)
    {
        if (!_inMenu)
        {
            // An occupied slot has its old piece destroyed before the queue piece takes its place.
            if (!aPieceSlot.IsEmpty)
            {
                Destroy(aPieceSlot.MyPiece.gameObject);
            }
            BasePipePiece p = GetPieceFromQueue();
            aPieceSlot.SetPieceFromQueue(p);
            Destroy(p.gameObject);
            // Every placement checks whether the path is now complete. This lets the flow speed up
            // before the fluid reaches the end.
            CheckIfSolved();
            Messenger.Broadcast(LekkendeLeidingMessages.PiecePlaced);
        }
    }

    public void MouseOver(PieceSlot overSlot)
    {
        // Holds the preview PreviewOffset units, 5, above the hovered slot.
        _outlinePiece.transform.position = overSlot.transform.position + new Vector3(0, PreviewOffset, 0);
    }

    /// <summary>
    /// Follows the placed pipes from the start without fluid, to find out whether a full path to
    /// the end already exists. The walk begins in the cell right of the start, entering from Left.
    /// If a piece has no exit for the entry side, x and z stay unchanged and c becomes NONE, which
    /// ends the loop.
    /// </summary>
    private void CheckIfSolved()
    {
        int x = _startSlot.X + 1;
        int z = _startSlot.Z;
        PieceSlot nextSlot = _grid[x, z];
        ConnectionLeiding c = ConnectionLeiding.Left;
        while (!nextSlot.IsEmpty && c != ConnectionLeiding.NONE && !_solved)
        {
            ConnectionLeiding up = nextSlot.MyPiece.GetExitPoint(c);
            switch (up)
            {
                case ConnectionLeiding.Top:
                    z++;
                    break;
                case ConnectionLeiding.Down:
                    z--;
                    break;
                case ConnectionLeiding.Left:
                    x--;
                    break;
                case ConnectionLeiding.Right:
                    x++;
                    break;
            }
            // The walk stops at the grid edge or at an empty slot, leaving _solved false.
            if (z < 0 || z == gridHeight || x < 0 || x == gridWidth || _grid[x, z].IsEmpty)
            {
                break;
            }
            nextSlot = _grid[x, z];
            c = FlipConnection(up);
            if (nextSlot.IsEndNode && nextSlot.MyPiece.GetExitPoint(c) != ConnectionLeiding.NONE)
            {
                // On reaching the end, the fluid switches to the solved speed, the mole animator
                // runs at double speed, and _solved ends both this loop and further clicks.
                BasePipePiece.traversalTime = BasePipePiece.solvedTraversalTime;
                if (DiggingMole != null)
                {
                    DiggingMole.animator.speed = 2.0f;
                }
                if (_fillingPiece != null)
                {
                    _fillingPiece.ResetAnim();
                }
                _solved = true;
            }
        }
    }

    /// <summary>
    /// Shifts each queue slot one index toward the front and tweens it to its new place over 0.2
    /// seconds. The old front slot drops out of the array, and GetPieceFromQueue keeps a reference
    /// to it.
    /// </summary>
    private void MoveQueuePieces()
    {
        float moveTime = 0.2f;
        for (int z = 0; z < _pieceQueue.Length - 1; z++)
        {
            _pieceQueue[z] = _pieceQueue[z+1];
            iTween.MoveTo(
                _pieceQueue[z].gameObject,
                iTween.Hash(
                    iTweenX.position, queuebottomLeft.transform.position + new Vector3(0, 0, z * queueSizeMultiplier),
                    iTweenX.time, moveTime,
                    iTweenX.easeType, iTween.EaseType.easeInOutCubic
                )
            );
        }
        // The new front slot gets the same +0.3 x shift that GenerateQueue gives the front slot.
        iTween.MoveTo(
                _pieceQueue[0].gameObject,
                iTween.Hash(
                    iTweenX.position, queuebottomLeft.transform.position + new Vector3(0.3f, 0, 0),
                    iTweenX.time, moveTime,
                    iTweenX.easeType, iTween.EaseType.easeInOutCubic
                )
            );
        // The new back slot appears 2.3 units left of the back position and slides in to the -0.3
        // x shift.
        PieceSlot newSlot = Instantiate(
                PieceSlot,
                queuebottomLeft.transform.position + new Vector3(-2.3f, 0, (_pieceQueue.Length - 1) * queueSizeMultiplier),
                Quaternion.identity
            );
        newSlot.SetPiece(pieceLibrary[Random.Range(0, pieceLibrary.Length)]);
        newSlot.transform.parent = _queueContainer;
        newSlot.MyPiece.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        newSlot.GridController = this;
        newSlot.MyPiece.isInQueue = true;

        _pieceQueue[_pieceQueue.Length - 1] = newSlot;
        iTween.MoveTo(
                _pieceQueue[_pieceQueue.Length - 1].gameObject,
                iTween.Hash(
                    iTweenX.position, queuebottomLeft.transform.position + new Vector3(-0.3f, 0, (_pieceQueue.Length - 1) * queueSizeMultiplier),
                    iTweenX.time, moveTime,
                    iTweenX.easeType, iTween.EaseType.easeInOutCubic
                )
            );
    }

    /// <summary>
    /// Takes the front slot before shifting the queue, then rebuilds the preview from the new front
    /// piece. The hover preview therefore shows the piece the next click will place.
    /// </summary>
    private BasePipePiece GetPieceFromQueue()
    {
        PieceSlot p = _pieceQueue[0];
        MoveQueuePieces();
        SetScaleForGrid(p.MyPiece);
        Destroy(_outlinePiece.gameObject);
        _outlinePiece = Instantiate(_pieceQueue[0].MyPiece);
        _outlinePiece.transform.position = new Vector3(100, 100, 100);
        SetScaleForGrid(_outlinePiece);
        _outlinePiece.PathPreview.SetToPreviewMode();

        p.MyPiece.isInQueue = false;

        return p.MyPiece;
    }

    private static void SetScaleForGrid(BasePipePiece pipe)
    {
        pipe.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
    }

    /// <summary>
    /// Returns the opposite side: the side fluid leaves one cell by is the side it enters the
    /// neighbour from. NONE, and any value not listed, give NONE.
    /// </summary>
    private static ConnectionLeiding FlipConnection(ConnectionLeiding c)
    {
        switch (c)
        {
            case ConnectionLeiding.Top:    return ConnectionLeiding.Down;
            case ConnectionLeiding.Down:   return ConnectionLeiding.Top;
            case ConnectionLeiding.Left:   return ConnectionLeiding.Right;
            case ConnectionLeiding.Right:  return ConnectionLeiding.Left;
            default: break;
        }
        return ConnectionLeiding.NONE;
    }

    /// <summary>
    /// Sends the mole to the end piece and sets _inMenu so no more pieces can be placed.
    /// </summary>
    private void GameWon()
    {
        if (DiggingMole != null)
        {
            DiggingMole.ReachedGoal(_endSlot.MyPiece.transform.position);
        }
        _inMenu = true;
        Messenger.Broadcast(LekkendeLeidingMessages.GameWon);
    }

    /// <summary>
    /// destroyingPiece blocks clicks and holds TryAgain until this coroutine finishes. Slots
    /// animate out row by row, 0.05 seconds apart. A 6 by 4 grid takes 1.2 seconds to start all 24
    /// animations, then waits 1 + 1.2 seconds before the slots are destroyed.
    /// </summary>
    private IEnumerator ClearField()
    {
        destroyingPiece = true;
        for (int z = 0; z < gridHeight; z++)
        {
            for (int x = 0; x < gridWidth; x++)
            {
                _grid[x, z].AnimateDestroy();
                yield return new WaitForSeconds(0.05f);
            }
        }
        yield return new WaitForSeconds(PieceDestroyTime + (_grid.Length * 0.05f));
        for (int z = 0; z < gridHeight; z++)
        {
            for (int x = 0; x < gridWidth; x++)
            {
                Destroy(_grid[x, z].gameObject);
            }
        }
        for (int i = 0; i < _pieceQueue.Length; i++)
        {
            Destroy(_pieceQueue[i].gameObject);
        }
        // Setting the preview to null lets AdjustDifficulty and GenerateQueue skip the destroyed
        // preview.
        if (_outlinePiece != null)
        {
            Destroy(_outlinePiece.gameObject);
            _outlinePiece = null;
        }
        yield return new WaitForSeconds(0.5f);
        destroyingPiece = false;
    }

    /// <summary>
    /// Sets _inMenu first so no piece can be placed while the field is cleared. Below MAXTRIES, the
    /// round is marked as failed. Otherwise, the water floods and the field stays as it is.
    /// </summary>
    private void GameOver()
    {
        _inMenu = true;
        
        if (_currentTry < MAXTRIES)
        {
            StartCoroutine("ClearField");
            Messenger.Broadcast(LekkendeLeidingMessages.LevelFailed);
            return;
        }
        FloodWater();
        Messenger.Broadcast(LekkendeLeidingMessages.GameOver);
    }

    private void OnTryAgain()
    {
        StartCoroutine("TryAgain");
    }

    /// <summary>
    /// Removes the mole, raises the water and adjusts the preview, then waits for ClearField to
    /// finish. It destroys the containers and waits one frame, so Unity finishes those deferred
    /// Destroy calls before SetupGame builds the new field.
    /// </summary>
    private IEnumerator TryAgain()
    {
        if (DiggingMole != null)
        {
            Destroy(DiggingMole.gameObject);
        }
        MoveRisingWater();
        AdjustDifficulty();

        while (destroyingPiece)
        {
            yield return null;
        }

        Destroy(_queueContainer.gameObject);
        Destroy(_gridContainer.gameObject);

        yield return null;
        SetupGame();
    }

    private void AdjustDifficulty()
    {
        // Passes 5 to the preview piece's AdjustTraversalTime. This is skipped when ClearField has
        // already removed the preview.
        if (_outlinePiece != null)
        {
            _outlinePiece.AdjustTraversalTime(5f);
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener(LekkendeLeidingMessages.GameStarted, OnGameStarted);
        Messenger.RemoveListener(LekkendeLeidingMessages.TryAgain, OnTryAgain);
    }
}
