/*
 * Draws a rotating minimap centred on the player's car. OnEnable picks the map sprite, scale and
 * offset for the current level's track. On its first run, Update creates one icon for each child
 * of the racer container. Every frame after that, it rotates the map by the car's heading and
 * places each icon at its rotated offset from the car. OnDisable destroys the icons and resets the
 * flag, so they are built again on the next enable. The two clamped helpers use the same rotation
 * but keep icons inside a circle or a rectangle.
 */
using UnityEngine;
using System.Collections.Generic;
using RacingGameKit;
using System;

public class MinimapPanel : MonoBehaviour
{
    [Serializable]
    public class MapParameters
    {
        public float mapRatioPan;
        public Vector2 mapOffsetPan;
    }

    public Transform maskPanel;
    public Transform forwardPanel;
    public Transform borderSprite;
    private Transform mapSprite;
    public Transform opponentIconPrefab;

    public GameObject[] trackMaps;

    /// <summary>
    /// This array is indexed by track index alongside trackMaps, so both need an entry for every
    /// track.
    /// </summary>
    public MapParameters[] parameters;

    private float ratioPan;
    private Vector2 offsetPan;
    private Transform centerTransform;
    private Vector2 centerAngle;
    private bool initialized = false;

    /// <summary>
    /// Maps each racer's GameObject to its icon. The keys are also used every frame to read the
    /// racers' positions.
    /// </summary>
    readonly Dictionary<GameObject, GameObject> oppIcons = new Dictionary<GameObject, GameObject>();

    void OnEnable()
    {
        int lvl = DataManager.Instance.currentLevelNormal;
        int trIndex = LevelContainer.Instance.LevelArray[lvl].trackIndex;

        for (int i = 0; i < trackMaps.Length; i++)
        {
            // Only the current track's map stays active.
            trackMaps[i].SetActive(i == trIndex);
        }
        mapSprite = trackMaps[trIndex].transform;

        ratioPan = parameters[trIndex].mapRatioPan;
        offsetPan = parameters[trIndex].mapOffsetPan;
    }

    void OnDisable()
    {
        initialized = false;

        foreach (var icon in oppIcons.Values)
        {
            Destroy(icon);
        }
        oppIcons.Clear();
    }

    void Update()
    {
        if (!initialized)
        {
            // The flag is set before the racers are read, so icons are built once per enable even
            // if the container is empty at that moment.
            initialized = true;

            if (Race_Manager.Instance.racerContainer.transform.childCount > 0)
            {
                foreach (Transform rc in Race_Manager.Instance.racerContainer.transform)
                {
                    oppIcons.Add(rc.gameObject, Instantiate(opponentIconPrefab.gameObject));
                    oppIcons[rc.gameObject].gameObject.SetActive(true);
                    // Each icon is parented under maskPanel at unit scale, so its local position
                    // is its offset from the panel centre.
                    oppIcons[rc.gameObject].transform.parent = maskPanel;
                    oppIcons[rc.gameObject].transform.localScale = Vector3.one;
                }
            }
        }

        centerTransform = Race_Manager.Instance.PlayerCarObject.transform;

        // This is the unit vector (cos, sin) of the car's yaw. It serves as a 2D rotation for the
        // map and the icons.
        centerAngle = new Vector2(
            Mathf.Cos(centerTransform.eulerAngles.y * Mathf.Deg2Rad),
            Mathf.Sin(centerTransform.eulerAngles.y * Mathf.Deg2Rad));

        // update pan for localization matrix
        Vector2 pan = new Vector2(
            centerTransform.position.x * ratioPan + offsetPan.x,
            centerTransform.position.z * ratioPan + offsetPan.y);

        Utils.setEulerZ(mapSprite, centerTransform.eulerAngles.y);
        // Rotates pan by the yaw. At a yaw of 90 the vector is (0,1), so pan (2,3) becomes (-3,2).
        Utils.setLocalPositionX(mapSprite, pan.x * centerAngle.x - pan.y * centerAngle.y);
        Utils.setLocalPositionY(mapSprite, pan.x * centerAngle.y + pan.y * centerAngle.x);

        if (borderSprite != null)
        {
            Utils.setEulerZ(borderSprite, centerTransform.eulerAngles.y);
        }

        foreach (var icon in oppIcons.Keys)
        {
            oppIcons[icon].transform.localPosition = getCoordIcon(icon.transform.position);
        }
    }

    /// <summary>
    /// Calculates coords for icon with center onto (0,0) point taking maximum of radius into account
    /// </summary>
    /// <param name="objectPos"></param>
    /// <param name="radiusMax"></param>
    /// <returns></returns>
    Vector3 getCoordIconOnRadius(Vector3 objectPos, float radiusMax)
    {
        Vector2 pan = new Vector2((centerTransform.position.x - objectPos.x) * ratioPan,
            (centerTransform.position.z - objectPos.z) * ratioPan);

        Vector2 panLoc = new Vector2(
            pan.x * centerAngle.x - pan.y * centerAngle.y,
            pan.x * centerAngle.y + pan.y * centerAngle.x);

        // The direction is kept but the distance is capped, so far racers sit on the circle's
        // edge. For example, panLoc (6,8) with radiusMax 5 becomes (3,4).
        float radius = Mathf.Clamp(panLoc.magnitude, 0, radiusMax);
        float angle = Mathf.Atan2(panLoc.y, panLoc.x);

        return new Vector3(radius * Mathf.Cos(angle), radius * Mathf.Sin(angle));
    }

    /// <summary>
    /// Calculates coords for icon with center onto (0,0) point taking rectangle limits into account
    /// </summary>
    /// <param name="objectPos"></param>
    /// <param name="plimitIcons"></param>
    /// <returns></returns>
    Vector3 getCoordIconOnRect(Vector3 objectPos, Vector2 plimitIcons)
    {
        Vector2 pan = new Vector2((centerTransform.position.x - objectPos.x) * ratioPan,
            (centerTransform.position.z - objectPos.z) * ratioPan);

        Vector2 panLoc = new Vector2(
            pan.x * centerAngle.x - pan.y * centerAngle.y,
            pan.x * centerAngle.y + pan.y * centerAngle.x);

        // Each axis is clamped on its own, so a far icon lands on the rectangle's edge, not always
        // on the line toward the racer.
        return new Vector3(Mathf.Clamp(panLoc.x, -plimitIcons.x, plimitIcons.x),
            Mathf.Clamp(panLoc.y, -plimitIcons.y, plimitIcons.y), 0);
    }

    Vector3 getCoordIcon(Vector3 objectPos)
    {
        // The offset is car minus racer, scaled by ratioPan, then rotated the same way as the map.
        // No clamping is applied here.
        Vector2 pan = new Vector2((centerTransform.position.x - objectPos.x) * ratioPan,
            (centerTransform.position.z - objectPos.z) * ratioPan);

        return new Vector3(pan.x * centerAngle.x - pan.y * centerAngle.y,
            pan.x * centerAngle.y + pan.y * centerAngle.x);
    }
}
