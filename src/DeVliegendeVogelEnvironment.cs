using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Sets the environment around the player.
/// </summary>
public class DeVliegendeVogelEnvironment : MonoBehaviour
{
    /// <summary>
    /// Extra margin beyond the visible half-width for spawning and removing pieces.
    /// </summary>
    private static readonly float extraRangeForCamera = 5f;

    /// <summary>
    /// Layers for the environment.
    /// </summary>
    [System.Serializable]
    public class DeVliegendeVogelEnvironmentLayer
    {
        public float heightForLayer;
        [HideInInspector]
        public DeVliegendeVogelEnvironmentPiece lastPiece;
        [HideInInspector]
        public Transform parentLayer;
        public List<GameObject> possiblePieces = new List<GameObject>();
        /// <summary>
        /// 1 moves with the world; 0 moves with the camera and looks fixed; values between scroll
        /// slower than the foreground.
        /// </summary>
        public float parallex = 1f;
        [HideInInspector]
        public Queue<DeVliegendeVogelEnvironmentPiece> placedPieces = new Queue<DeVliegendeVogelEnvironmentPiece>();
    }

    public DeVliegendeVogelController controller;
    public List<DeVliegendeVogelEnvironmentLayer> layers = new List<DeVliegendeVogelEnvironmentLayer>();

    public void Awake()
    {
        ResetEnvironment();
    }

    /// <summary>
    /// Moves the environment with the camera.
    /// </summary>
    /// <param name="amountMoved">How far the camera walked.</param>
    public void CameraMoved(float amountMoved)
    {
        for (int i = 0; i < layers.Count; i++)
        {
            // Layer parents are shifted by the part of camera motion they should not show; with
            // parallex 0.25 and a 4-unit camera move, the layer shifts 3.
            float movementAmount = (1f - layers[i].parallex) * amountMoved;    // Some calculation to get the right amount of movement for different layers
            layers[i].parentLayer.Translate(movementAmount, 0f, 0f);
        }
        GenerateEnvironment();
    }

    /// <summary>
    /// Restarts the environment.
    /// </summary>
    public void ResetEnvironment()
    {
        for (int i = 0; i < layers.Count; i++)
        {
            //Destroy all generated pieces.
            foreach (DeVliegendeVogelEnvironmentPiece piece in layers[i].placedPieces)
            {
                Destroy(piece.gameObject);
            }
            layers[i].placedPieces.Clear();

            layers[i].lastPiece = null;

            if (layers[i].parentLayer == null)
            {
                layers[i].parentLayer = new GameObject("EnvironmentLayer").transform;
                layers[i].parentLayer.parent = transform;
            }

            // Parent offsets accumulated through parallax are cleared so new pieces start at the
            // world origin.
            layers[i].parentLayer.position = Vector3.zero;
        }

        GenerateEnvironment();
    }

    /// <summary>
    /// Generates and destroys environment if needed.
    /// </summary>
    private void GenerateEnvironment()
    {
        Camera cam = Camera.main;

        float camX = cam.transform.position.x;
        float camDistance = cam.aspect * cam.orthographicSize + extraRangeForCamera;

        float camCheckX = camX + camDistance;
        float camLeftBorderCheckX = camX - camDistance;

        for (int i = 0; i < layers.Count; i++)
        {
            UpdateLayer(camLeftBorderCheckX, camCheckX, layers[i]);
        }
    }

    /// <summary>
    /// Checks if the layer needs an update.
    /// </summary>
    private void UpdateLayer(float leftPointCamera, float rightPointCamera, DeVliegendeVogelEnvironmentLayer layer)
    {
        //Destroy pieces behind camera.
        while (layer.placedPieces.Count > 0 && layer.placedPieces.Peek().rightBorder.position.x < leftPointCamera)
        {
            Destroy(layer.placedPieces.Dequeue().gameObject);
        }

        //Generate enough pieces in front of camera.
        while (layer.lastPiece == null || layer.lastPiece.rightBorder.position.x < rightPointCamera)
        {
            //First piece
            float prevRightBorderX = leftPointCamera;
            if (layer.lastPiece != null)
            {
                //Not first piece
                prevRightBorderX = layer.lastPiece.rightBorder.position.x;
            }

            GeneratePiece(prevRightBorderX, layer);
        }
    }

    /// <summary>
    /// Generates an environment piece for a layer.
    /// </summary>
    /// <param name="leftPoint">X position where to put the new piece.</param>
    /// <param name="layer">Layer to generate a piece for.</param>
    private void GeneratePiece(float leftPoint, DeVliegendeVogelEnvironmentLayer layer)
    {
        GameObject gameObject = Instantiate(layer.possiblePieces[Random.Range(0, layer.possiblePieces.Count)]);
        layer.lastPiece = gameObject.GetComponent<DeVliegendeVogelEnvironmentPiece>();

        //Sets the position according to the leftborder's position.
        float xPos = leftPoint + (layer.lastPiece.transform.position.x - layer.lastPiece.leftBorder.transform.position.x);
        gameObject.transform.position = new Vector3(xPos, layer.heightForLayer, 0f);

        layer.placedPieces.Enqueue(layer.lastPiece);

        gameObject.transform.parent = layer.parentLayer;
    }
}
