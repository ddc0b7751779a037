/*
 * Aims the cannon at the pointer and fires bell bullets into the grid. Messenger events drive each
 * bullet through a fixed sequence: on FishArrived, FetchBullet moves the waiting bullet into the
 * dolphin's active mouth and spawns the next one in the offscreen mouth. On DolphinReloaded,
 * LoadBullet seats the bullet on the cannon and allows one shot, and FireBell then releases it
 * into the grid and may send the whale across. AvailableColors holds one count per colour, all
 * starting at zero. While any count is positive, only those colours are chosen.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class OxiBellsCanon : MonoBehaviour
{
    public Camera mainCam;
    public OxiBellsBulletBell bulletBellPrefab;
    public bool IsActive { get; set; }
    public Dictionary<OxiBellsColor, int> AvailableColors { get; private set; }
    public int NrOfShotsFired { get; set; }

    private bool _canFire;
    private Vector3 _lookDir;
    private OxiBellsBulletBell _bullet;
    private OxiBellsBulletBell _nextBullet;
    private Vector3 _mousePos;
    private Animator _animator;
    private const float canonRotationOffset = 90f;
    private const float canonRotationLimit = 75f;
    private const float mouseXHideZone = 0.75f;
    private float _touchRadius = 0.5f;

    void Awake()
    {
        _animator = GetComponentInChildren<Animator>();
        AvailableColors = new Dictionary<OxiBellsColor, int>();
        AvailableColors.Add(OxiBellsColor.Blue, 0);
        AvailableColors.Add(OxiBellsColor.Green, 0);
        AvailableColors.Add(OxiBellsColor.Red, 0);
        AvailableColors.Add(OxiBellsColor.Purple, 0);
        AvailableColors.Add(OxiBellsColor.Yellow, 0);
        AvailableColors.Add(OxiBellsColor.Pink, 0);
        AvailableColors.Add(OxiBellsColor.Oxi, 0);
        Lornevel.Messenger.AddListener(OxiBellsMessages.FishArrived, FetchBullet);
        Lornevel.Messenger.AddListener(OxiBellsMessages.DolphinReloaded, LoadBullet);
    }

    void Update()
    {
        if (IsActive)
        {
            // Vector3.Angle is unsigned (0 to 180), so subtracting 90 gives -90 to 90 before the
            // ±75 clamp. A pointer straight left of the cannon gives 180 - 90 = 90, clamped to 75,
            // and one straight right gives 0 - 90 = -75.
            float angle = Vector3.Angle(Vector3.left, (transform.position - _mousePos).normalized) - canonRotationOffset;
            angle = Mathf.Clamp(angle, -canonRotationLimit, canonRotationLimit);
            transform.rotation = Quaternion.Euler(0, 0, angle);
            _lookDir = transform.up;
            HandleInput();
        }
    }

    void HandleInput()
    {
        if (Application.isMobilePlatform)
        {
            if (Input.touchCount > 0)
            {
                Vector2 canonPosition = new Vector3(transform.position.x, transform.position.y);
                Vector3 pos = mainCam.ScreenToWorldPoint(Input.GetTouch(0).position);
                pos.z = 0f;
                float distance = Vector2.Distance(pos, canonPosition);
                // Only touches within 0.5 world units of the cannon aim or fire it, and other
                // touches are ignored.
                if (distance <= _touchRadius)
                {
                    _mousePos = pos;
                    if (Input.GetTouch(0).phase == TouchPhase.Ended && _canFire)
                    {
                        FireBell();
                    }
                }
            }
        }
        else
        {
            _mousePos = mainCam.ScreenToWorldPoint(Input.mousePosition);
            // The pointer's height is dropped, so aiming follows only its x position relative to
            // the cannon.
            _mousePos.y = 0f;
            _mousePos.z = 0f;
            if (Input.GetMouseButtonDown(0) && !OxiBellsController.Instance.commonUI.IsMouseOverGUI && _canFire)
            {
                FireBell();
            }
            // The cursor is hidden while the pointer lies within 0.75 of x = 0 and is not over the
            // GUI, and it is shown otherwise.
            Cursor.visible = _mousePos.x < -mouseXHideZone || _mousePos.x > mouseXHideZone || OxiBellsController.Instance.commonUI.IsMouseOverGUI;
        }
    }

    private void FetchBullet()
    {
        // Only the first call finds both bullets empty and spawns one to promote, because every
        // call ends by spawning a new next bullet.
        if (_bullet == null && _nextBullet == null)
        {
            SpawnNewBullet();
        }
        _bullet = _nextBullet;
        _bullet.transform.SetParent(OxiBellsController.Instance.DolphinManager.ActiveMouth, true);
        _bullet.transform.localPosition = Vector3.zero;

        SpawnNewBullet();

        // A bullet whose colour count has dropped to zero since it was spawned is recoloured from
        // the colours still available.
        if (AvailableColors[_bullet.Color] <= 0)
        {
            _bullet.Color = DetermineBellColor();
        }
    }

    private OxiBellsColor DetermineBellColor()
    {
        OxiBellsColor color;
        List<OxiBellsColor> averageList = new List<OxiBellsColor>();
        foreach (KeyValuePair<OxiBellsColor, int> entry in AvailableColors)
        {
            if (entry.Value > 0)
            {
                averageList.Add(entry.Key);
            }
        }
        if (averageList.Count > 0)
        {
            // Random.Range with int bounds excludes the upper bound, so every colour in the list
            // is equally likely.
            color = averageList[Random.Range(0, averageList.Count)];
        }
        else
        {
            // With no positive counts, any colour index from 0 to nrOfColors - 1 can come out.
            color = (OxiBellsColor)Random.Range(0, OxiBellsController.nrOfColors);
        }
        return color;
    }

    private void SpawnNewBullet()
    {
        _nextBullet = Instantiate(bulletBellPrefab, Vector3.zero, Quaternion.identity);
        // Passing false keeps the local values, so the bullet, created at the origin, sits at the
        // mouth's own position.
        _nextBullet.transform.SetParent(OxiBellsController.Instance.DolphinManager.OffscreenMouth, false);
        _nextBullet.Color = DetermineBellColor();
    }

    private void LoadBullet()
    {
        // LoadBullet relies on an earlier FetchBullet having set _bullet, and it is the only place
        // that allows firing again after a shot.
        _canFire = true;
        _bullet.transform.SetParent(transform);
        _bullet.transform.position = transform.position;
        _bullet.transform.rotation = Quaternion.identity;
        _bullet.transform.localScale = Vector3.one;
        OxiBellsAudio.PlayOneShot(OxiBellsAudioClipName.ReloadCanon);
    }

    public void SetLoadedBellColor(OxiBellsColor color)
    {
        _bullet.Color = color;
    }

    private void FireBell()
    {
        _canFire = false;
        _bullet.IsFired = true;
        _bullet.Dir = _lookDir;
        _bullet.SetAnimState(1);
        // Passing true keeps the bullet's world position while it moves under the grid.
        _bullet.transform.SetParent(OxiBellsController.Instance.Grid.transform, true);
        NrOfShotsFired++;
        _animator.SetTrigger("Fire");
        OxiBellsAudio.PlayOneShot(OxiBellsAudioClipName.ShootCanon);
        if (OxiBellsController.Instance.isStoryMode)
        {
            // The count is checked after incrementing, so with a setting of 5 the whale crosses on
            // shots 4, 9, 14 and so on.
            if ((NrOfShotsFired + 1) % OxiBellsController.Instance.nrOfShotsBeforeNewRowStory == 0)
            {
                OxiBellsController.Instance.Whale.CrossField();
            }
        }
        else
        {
            if ((NrOfShotsFired + 1) % OxiBellsController.Instance.nrOfShotsBeforeNewRowArcadia == 0)
            {
                OxiBellsController.Instance.Whale.CrossField();
            }
        }
    }

    private void OnDestroy()
    {
        // Removing the listeners stops Messenger from calling into a destroyed cannon.
        Lornevel.Messenger.RemoveListener(OxiBellsMessages.FishArrived, FetchBullet);
        Lornevel.Messenger.RemoveListener(OxiBellsMessages.DolphinReloaded, LoadBullet);
    }
}
