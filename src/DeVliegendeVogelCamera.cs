using System.Collections;
using Lornevel;
using UnityEngine;

[RequireComponent(typeof(Camera))]
/// <summary>
/// Simple camera that follows the player and updates the environment.
/// </summary>
public class DeVliegendeVogelCamera : MonoBehaviour
{
    public DeVliegendeVogelEnvironment environment;
    private DeVliegendeVogelPlayer _player;

    private float _distanceBetweenPlayerAndCamera = 0f;
    private float _previousCameraXPos = 0f;
    /// <summary>
    /// Horizontal distance kept between the player and the camera's left edge.
    /// </summary>
    private readonly float _playerPosInScreen = 2.5f;
    private Camera _camera;

    private void Awake()
    {
        _camera = GetComponent<Camera>();
        Messenger.AddListener<float>(DeVliegendeVogelMessages.LandingStarted, LetCameraGoToSamePositionAsPlayer);
    }

    /// <summary>
    /// Sets and initialises the player.
    /// </summary>
    public void SetPlayer(DeVliegendeVogelPlayer player)
    {
        _player = player;
        // Half the view width minus 2.5, so the player sits 2.5 units right of the left edge; for
        // aspect 16/9 and size 5 this gives about 6.39.
        _distanceBetweenPlayerAndCamera = _camera.aspect * _camera.orthographicSize - _playerPosInScreen;
    }

    /// <summary>
    /// Reset the camera position to the default position.
    /// </summary>
    public void ResetCameraPosition()
    {
        LetCameraFollowPlayer();
        // Stored after snapping so the next LateUpdate does not report the jump as movement to the
        // environment.
        _previousCameraXPos = transform.position.x;
    }

    private void LateUpdate()
    {
        if (_player != null)
        {
            // Stored before moving so the environment receives only this frame's camera shift.
            _previousCameraXPos = transform.position.x;
            LetCameraFollowPlayer();
            environment.CameraMoved(transform.position.x - _previousCameraXPos);
        }
    }

    /// <summary>
    /// Let the camera follow the player one on one.
    /// </summary>
    private void LetCameraFollowPlayer()
    {
        Vector3 pos = transform.position;
        pos.x = _player.transform.position.x + _distanceBetweenPlayerAndCamera;
        transform.position = pos;
    }

    /// <summary>
    /// Let the camera converge to the same position as the player.
    /// </summary>
    private void LetCameraGoToSamePositionAsPlayer(float time)
    {
        StartCoroutine(LerpCameraToPositionPlayer(time));
    }

    private IEnumerator LerpCameraToPositionPlayer(float time)
    {
        float startOffset = _distanceBetweenPlayerAndCamera;
        float passedTime = 0f;
        // Shrinks the offset to 0 over the landing time so the camera ends centred on the player;
        // the offset is not restored by this coroutine.
        while (passedTime < time)
        {
            passedTime += Time.deltaTime;
            _distanceBetweenPlayerAndCamera = Mathf.Lerp(startOffset, 0f, passedTime / time);
            yield return null;
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<float>(DeVliegendeVogelMessages.LandingStarted, LetCameraGoToSamePositionAsPlayer);
    }
}
