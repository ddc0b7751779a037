using System;
using System.Collections;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using Pathfinding;
using UnityEngine;

/// <summary>
/// Runs the player character through a stack of states (FiniteStateMachine). SetState pushes the
/// state with the given id (PlayerStateType) when the state on top allows it
/// (PlayerControllerState.CanBeStackedBy) and returns it, or null when it is refused; asking for
/// the default state unwinds the stack to its bottom state. SetPreviousState pops the top state.
/// Walking, stopping and the other movement requests go to the state on top, which moves the
/// character through its CharacterController and Transform.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Player state ids under the names the game's objects ask for them by.
    /// </summary>
    public static class PlayerState
    {
        public const short Default = PlayerStateType.Default;
        public const short Suspended = PlayerStateType.Suspended;
        /// <summary>
        /// Held still while a door or scene change takes the player away.
        /// </summary>
        public const short Inactive = PlayerStateType.Suspended;
        public const short InTransition = PlayerStateType.Suspended;
        public const short Secretia = PlayerStateType.Secretia;
        public const short Dance = PlayerStateType.Dancing;
        public const short Dancing = PlayerStateType.Dancing;
        public const short Diving = PlayerStateType.Diving;
        public const short NAFTOFLEX = PlayerStateType.Naftoflex;
        public const short InWaterCar = PlayerStateType.Naftoflex;
        public const short Teleport = PlayerStateType.Teleport;
        public const short CondorHeight = PlayerStateType.CondorHeight;
        public const short InSceneMiniScope = PlayerStateType.InSceneMiniscope;
        public const short TrapdoorMaze = PlayerStateType.TrapdoorMaze;
        public const short FollowPath = PlayerStateType.FollowPath;
        public const short ReverseRainDance = PlayerStateType.ReverseRainDance;
    }

    private static readonly Dictionary<short, Type> stateTypes = new Dictionary<short, Type>
    {
        { PlayerStateType.Default, typeof(DefaultPlayerState) },
        { PlayerStateType.Suspended, typeof(SuspendState) },
        { PlayerStateType.Secretia, typeof(SecretiaState) },
        { PlayerStateType.Dancing, typeof(DancingState) },
        { PlayerStateType.Diving, typeof(DivingState) },
        { PlayerStateType.Naftoflex, typeof(NaftoflexState) },
        { PlayerStateType.Teleport, typeof(TeleportState) },
        { PlayerStateType.CondorHeight, typeof(CondorHeightState) },
        { PlayerStateType.InSceneMiniscope, typeof(InSceneMiniscopeState) },
        { PlayerStateType.TrapdoorMaze, typeof(TrapdoorMazeState) },
        { PlayerStateType.FollowPath, typeof(FollowPathState) },
        { PlayerStateType.ReverseRainDance, typeof(AntiRainDanceState) },
    };

    private readonly FiniteStateMachine machine = new FiniteStateMachine();
    /// <summary>
    /// The states of the scene being left, taken when a scene load starts.
    /// </summary>
    private List<PlayerControllerState> previousSceneStates;
    private Animator animator;
    private CharacterController characterController;
    private Seeker seeker;

    public Animator Animator
    {
        get
        {
            if (animator == null)
            {
                animator = GetComponentInChildren<Animator>();
            }
            return animator;
        }
    }

    public CharacterController CharacterController
    {
        get
        {
            if (characterController == null)
            {
                characterController = GetComponent<CharacterController>();
            }
            return characterController;
        }
    }

    /// <summary>
    /// The path finder that click-to-walk and WalkTo use.
    /// </summary>
    public Seeker Seeker
    {
        get
        {
            if (seeker == null)
            {
                seeker = GetComponent<Seeker>();
                if (seeker == null)
                {
                    seeker = gameObject.AddComponent<Seeker>();
                }
            }
            return seeker;
        }
    }

    public PlayerControllerState CurrentState
    {
        get { return machine.Current; }
    }

    public short CurrentStateId
    {
        get { return machine.Current != null ? machine.Current.Id : PlayerStateType.NoState; }
    }

    public bool IsIdle
    {
        get { return machine.Current == null || machine.Current.IsIdle; }
    }

    public bool Suspended
    {
        get { return CurrentStateId == PlayerStateType.Suspended; }
    }

    public Vector3 Feet
    {
        get { return transform.position; }
    }

    public Vector3 Center
    {
        get { return transform.position + Vector3.up * (CharacterHeight * 0.5f); }
    }

    public Vector3 Head
    {
        get { return transform.position + Vector3.up * CharacterHeight; }
    }

    private float CharacterHeight
    {
        get { return CharacterController != null ? CharacterController.height : 0f; }
    }

    #region States

    private PlayerControllerState CreateState(short id, IPlayerControllerStateParameters parameters)
    {
        var state = (PlayerControllerState)gameObject.AddComponent(stateTypes[id]);
        state.Setup(this, id, parameters);
        return state;
    }

    public PlayerControllerState SetState(int stateId)
    {
        return SetState(stateId, null);
    }

    /// <summary>
    /// Pushes the state with this id, started with the parameters. Returns the state now on top,
    /// or null when the state on top refuses it or the id is unknown.
    /// </summary>
    public PlayerControllerState SetState(int stateId, IPlayerControllerStateParameters parameters)
    {
        short id = (short)stateId;
        Type type;
        if (!stateTypes.TryGetValue(id, out type))
        {
            Debug.LogErrorFormat("Unknown player state {0}", stateId);
            return null;
        }

        if (!machine.CanPush(id))
        {
            Debug.LogFormat("Player state {0} may not be stacked on {1}", id, CurrentStateId);
            return null;
        }

        // The default state is the bottom of the stack: asking for it unwinds to it.
        if (id == PlayerStateType.Default && parameters == null && machine.Count > 0)
        {
            while (machine.Count > 1)
            {
                RemoveState(machine.Current);
            }
            return machine.Current;
        }

        PlayerControllerState state = CreateState(id, parameters);
        machine.Push(state);
        return state;
    }

    /// <summary>
    /// Pops the state on top; the state under it runs again. The bottom state stays.
    /// </summary>
    public void SetPreviousState()
    {
        if (machine.Count <= 1)
        {
            return;
        }
        RemoveState(machine.Current);
    }

    /// <summary>
    /// Takes the state out of the stack wherever it is (PlayerControllerState.Resolve).
    /// </summary>
    public void RemoveState(PlayerControllerState state)
    {
        if (state == null || !machine.States.Contains(state))
        {
            return;
        }
        if (machine.Count <= 1)
        {
            return;
        }
        machine.Remove(state);
        Destroy(state);
    }

    /// <summary>
    /// Holds the player still; after suspendTime seconds (0: until Resume) it lets go by itself.
    /// With disableMovement root motion is off; with attachTo the player moves along with it.
    /// </summary>
    public void Suspend(float suspendTime = 0f, bool disableMovement = false, Transform attachTo = null)
    {
        SetState(PlayerStateType.Suspended, new SuspendStateParameters
        {
            endSuspendTime = suspendTime,
            disableMovement = disableMovement,
            attachTo = attachTo
        });
    }

    /// <summary>
    /// Ends the latest suspend; the state before it runs again.
    /// </summary>
    public void Resume()
    {
        IList<PlayerControllerState> states = machine.States;
        for (int i = states.Count - 1; i >= 0; i--)
        {
            if (states[i].Id == PlayerStateType.Suspended)
            {
                RemoveState(states[i]);
                return;
            }
        }
    }

    public void Teleport(string scene, string spawnPoint)
    {
        SetState(PlayerStateType.Teleport, new TeleportStateParameters { scene = scene, spawn = spawnPoint });
    }

    public void FollowPath(Vector3[] path, float time, iTween.EaseType easeType)
    {
        SetState(PlayerStateType.FollowPath, new FollowPathStateParameters { path = path, time = time, easeType = easeType });
    }

    public void TrapdoorMaze(string mazeExitSpawn)
    {
        SetState(PlayerStateType.TrapdoorMaze, new TrapdoorMazeStateParameters { mazeExitSpawn = mazeExitSpawn });
    }

    /// <summary>
    /// Puts a controller on the other character that runs the same states as this one.
    /// </summary>
    public PlayerController CopyTo(GameObject other)
    {
        PlayerController copy = other.GetComponent<PlayerController>();
        if (copy == null)
        {
            copy = other.AddComponent<PlayerController>();
        }
        foreach (PlayerControllerState state in new List<PlayerControllerState>(machine.States))
        {
            copy.SetState(state.RequestedId, state.Parameters);
        }
        return copy;
    }

    private void Awake()
    {
        Messenger.AddListener<string>(Messages.PreSceneLoad, OnPreSceneLoad);
        Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
        Messenger.AddListener<string>(Messages.LoadScreenDone, OnLoadScreenDone);
    }

    /// <summary>
    /// The states of the scene being left (with the suspend of the load itself) end when the new
    /// scene is there.
    /// </summary>
    private void OnPreSceneLoad(string scene)
    {
        previousSceneStates = gameObject.activeInHierarchy ? new List<PlayerControllerState>(machine.States) : null;
    }

    /// <summary>
    /// Ends the states of the previous scene and starts the new scene's own default state (e.g.
    /// diving under water) under any states the new scene has set since. A teleport that brought
    /// the player here ends with the player appearing again.
    /// </summary>
    private void OnSceneLoaded(string scene)
    {
        if (previousSceneStates == null)
        {
            return;
        }
        List<PlayerControllerState> leftStates = previousSceneStates;
        previousSceneStates = null;

        TeleportState teleport = null;
        for (int i = leftStates.Count - 1; i >= 0; i--)
        {
            PlayerControllerState state = leftStates[i];
            if (!machine.States.Contains(state))
            {
                continue;
            }
            machine.Remove(state);
            if (teleport == null && state is TeleportState)
            {
                teleport = (TeleportState)state;
            }
            else
            {
                Destroy(state);
            }
        }

        short sceneDefault = MonoSingleton<GameController>.Instance.CurrentSceneInfo != null
            ? GameController.Story.SceneDefaultState
            : PlayerStateType.Default;
        if (!stateTypes.ContainsKey(sceneDefault))
        {
            sceneDefault = PlayerStateType.Default;
        }
        machine.PushBottom(CreateState(sceneDefault, null));

        if (teleport != null)
        {
            StartCoroutine(RecoverFromTeleport(teleport));
        }
    }

    /// <summary>
    /// A suspend asked for by its id alone holds the player while a scene change moves them (a
    /// maze places the player at its start while it loads); it ends when the load is done.
    /// </summary>
    private void OnLoadScreenDone(string scene)
    {
        foreach (PlayerControllerState state in new List<PlayerControllerState>(machine.States))
        {
            if (state.Id == PlayerStateType.Suspended && state.Parameters == null)
            {
                RemoveState(state);
            }
        }
    }

    private IEnumerator RecoverFromTeleport(TeleportState teleport)
    {
        yield return StartCoroutine(teleport.DoRecoverFromTeleportAnim());
        Destroy(teleport);
    }

    private void Update()
    {
        if (machine.Count == 0)
        {
            SetState(PlayerStateType.Default);
        }
        PlayerControllerState current = machine.Current;
        if (current != null)
        {
            current.OnStateUpdate();
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<string>(Messages.PreSceneLoad, OnPreSceneLoad);
        Messenger.RemoveListener<string>(Messages.SceneLoaded, OnSceneLoaded);
        Messenger.RemoveListener<string>(Messages.LoadScreenDone, OnLoadScreenDone);
        while (machine.Count > 0)
        {
            machine.Pop();
        }
    }

    #endregion

    #region Movement

    public void WalkTo(Vector3 position)
    {
        if (machine.Current != null)
        {
            machine.Current.WalkTo(position);
        }
    }

    public void Stop()
    {
        if (machine.Current != null)
        {
            machine.Current.StopMovement();
        }
    }

    public void PushUp(float force)
    {
        if (machine.Current != null)
        {
            machine.Current.PushUp(force);
        }
    }

    public void PlayCheerAnim()
    {
        if (machine.Current != null)
        {
            machine.Current.PlayCheerAnimation();
        }
    }

    public IEnumerator PoseForPicture()
    {
        return machine.Current != null ? machine.Current.PoseForPicture() : EmptyRoutine();
    }

    /// <summary>
    /// Turns the player (around the vertical only) to face the target in time seconds.
    /// </summary>
    public void RotateTowards(GameObject target, float time)
    {
        if (target == null)
        {
            return;
        }
        Vector3 direction = target.transform.position - transform.position;
        direction.y = 0f;
        if (direction.sqrMagnitude < 0.0001f)
        {
            return;
        }
        Vector3 rotation = Quaternion.LookRotation(direction).eulerAngles;
        iTween.RotateTo(gameObject, iTween.Hash(iTweenX.rotation, rotation, iTweenX.time, time));
    }

    private static IEnumerator EmptyRoutine()
    {
        yield break;
    }

    #endregion

    #region Equipment

    public bool IsEquipped(ActorId objectId)
    {
        foreach (Actor actor in GameController.Story.BackPack.GetActorsWithObjectId(objectId))
        {
            if (actor.State.IsEquipped)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsEquipped(string actorId)
    {
        Actor actor = GameController.Story.ActorMan.GetActorByStateId(actorId);
        return actor != null && actor.State.IsEquipped;
    }

    public void Equip(ActorId objectId)
    {
        Equip(FindEquipable(objectId));
    }

    public void Equip(string actorId)
    {
        Equip(GameController.Story.ActorMan.GetActorByStateId(actorId));
    }

    public void Unequip(ActorId objectId)
    {
        foreach (Actor actor in new List<Actor>(GameController.Story.BackPack.GetActorsWithObjectId(objectId)))
        {
            Unequip(actor);
        }
    }

    public void Unequip(string actorId)
    {
        Unequip(GameController.Story.ActorMan.GetActorByStateId(actorId));
    }

    public void UnequipAllItems()
    {
        BackPack backPack = GameController.Story.BackPack;
        for (int i = 0; i <= backPack.HighestIndex; i++)
        {
            Actor actor = backPack.GetFirstActorAt(i);
            if (actor != null && actor.State.IsEquipped)
            {
                Unequip(actor);
            }
        }
    }

    private static Actor FindEquipable(ActorId objectId)
    {
        Actor actor = GameController.Story.BackPack.GetFirstActorByObjectId(objectId);
        return actor ?? GameController.Story.ActorMan.FindActorByObjectId(objectId);
    }

    /// <summary>
    /// Marks the item worn, dresses the player in its clothing part if it has one, saves, lets
    /// the equiper of its instance (ActorEquiper) take effect and tells the game (Messages.ItemEquiped).
    /// </summary>
    private void Equip(Actor actor)
    {
        if (actor == null || !actor.State.CanBeEquipped || actor.State.IsEquipped)
        {
            return;
        }
        actor.State.IsEquipped = true;
        string clothId = actor.GetClothId(MonoSingleton<GameController>.Instance.PlayerCreator.IsMale);
        if (!string.IsNullOrEmpty(clothId))
        {
            MonoSingleton<GameController>.Instance.PlayerCreator.ApplyPart(clothId);
        }
        StateSaveRequest.SaveState(actor.State);
        ActorEquiper equiper = actor.HasActorInstance ? actor.ActorInstance.GetComponent<ActorEquiper>() : null;
        if (equiper != null)
        {
            equiper.Equipped();
        }
        Messenger.Broadcast(Messages.ItemEquiped, actor);
    }

    private void Unequip(Actor actor)
    {
        if (actor == null || !actor.State.IsEquipped)
        {
            return;
        }
        actor.State.IsEquipped = false;
        string clothId = actor.GetClothId(MonoSingleton<GameController>.Instance.PlayerCreator.IsMale);
        if (!string.IsNullOrEmpty(clothId))
        {
            PlayerGenerator generator = MonoSingleton<GameController>.Instance.PlayerCreator;
            for (int slot = 0; slot < (int)DisplaySlots.Count; slot++)
            {
                CharacterPartDesc part = generator.GetActivePart((DisplaySlots)slot);
                if (part != null && part.Id == clothId)
                {
                    generator.RemovePart(part);
                }
            }
        }
        StateSaveRequest.SaveState(actor.State);
        ActorEquiper equiper = actor.HasActorInstance ? actor.ActorInstance.GetComponent<ActorEquiper>() : null;
        if (equiper != null)
        {
            equiper.Unequipped();
        }
        Messenger.Broadcast(Messages.ItemUnequiped, actor);
    }

    #endregion
}
