using UnityEngine;
using System.Collections.Generic;


//This just needs to be placed on a camera obj to work.
public class Minimap : MonoBehaviour
{
    //minimap box
    public GUIStyle miniMap;
    public Transform player;

    //position icon in the minimap
    public GUIStyle playerIcon;
    public GUIStyle enemyIcon;

    public List<Transform> enemies = new List<Transform>();

    //map coordinate system
    public float mapOffSetX = 762.0f;
    public float mapOffSetY = 510.0f;
    //mapwidth, map height
    public float mapWidth = 200.0f;
    public float mapHeight = 200.0f;

    //Width and Height of our 3d scene
    public float sceneWidth = 500.0f;
    public float sceneHeight = 500.0f;

    //icon size to show in the minimap
    public float iconSize = 10.0f;
    public float iconHalfSize;

    public static Minimap Instance = null;
    protected Rect scaleRect;


    void Start()
    {
        Instance = this;
        Debug.Log("minimap started");
        scaleRect = resizeGUI(new Rect(1.0f, 1.0f, 1.0f, 1.0f));
    }

    void Update()
    {
        // Recomputed each frame, so any value set on iconHalfSize is replaced by half of iconSize.
        iconHalfSize = iconSize / 2.0f;
    }

    public void AddEnemy(Transform trans)
    {
        enemies.Add(trans);
    }
    //this function converts our 3d position into minimap position
    float GetMapPos(float pos, float mapSize, float sceneSize)
    {
        // Linear scale; with a map of 200 and a scene of 500, a position of 250 becomes 100.
        return (pos * mapSize) / sceneSize;
    }
    private Rect resizeGUI(Rect _rect)
    {
        //calculate scale ratio
        float scaleWidth = (_rect.width/1280.0f);
        float width = scaleWidth * DisplayMetricsAndroid.WidthPixels; 
        float scaleHeight = (_rect.height / 760.0f);
        float height = scaleHeight * DisplayMetricsAndroid.HeightPixels;
        float x = _rect.x / 1280.0f * DisplayMetricsAndroid.WidthPixels;
        float y = _rect.y / 760.0f * DisplayMetricsAndroid.HeightPixels;
        return new Rect(x, y, width, height);
    }



    void OnGUI()
    {
        //scale the GUI from the 1280x760 reference resolution
        Vector3 guiPosition = new Vector3(0.0f, 0.0f, 0.0f);
        Quaternion guiRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
        // All rects below are in 1280x760 units; a 1920x1140 screen gives a scale of 1.5 on both
        // axes.
        Vector3 guiScale = new Vector3(Screen.width / 1280.0f, Screen.height / 760.0f, 1.0f);
        GUI.matrix = Matrix4x4.TRS(guiPosition, guiRotation, guiScale);

        //we need to convert players 3d position into 2d position of minimap
        Vector3 playerPos = transform.InverseTransformPoint(player.position);
        //starrt drawing minimap box
        GUI.BeginGroup(new Rect(mapOffSetX, mapOffSetY, mapWidth, mapHeight), miniMap);

        //calc Players minimap postion
        float iconPosX = GetMapPos(playerPos.x, mapWidth, sceneWidth);
        float iconPosY = GetMapPos(playerPos.z, mapHeight, sceneHeight);

        // This shift is applied before the y flip, so it moves icons 80 left and 12 down.
        if (Application.loadedLevel == 4)
        {
            iconPosX -= 80;
            iconPosY -= 12;
        }

        //draw player icon in the minimap
        //we shfit the box by half size of the icon in order to have the icon right in the middle 
        float playerPosX = iconPosX - iconHalfSize;
        // GUI y grows downward, so z is negated and shifted by mapHeight; z 0 with icon size 10
        // gives y 195, at the bottom edge.
        float playerPosY = iconPosY * -1 - iconHalfSize + mapHeight;
        GUI.Box(new Rect(playerPosX, playerPosY, iconSize, iconSize), string.Empty, playerIcon);

        // Enemies are drawn after the player, so their icons cover it where they overlap.
        foreach (Transform item in enemies)
        {
            playerPos = transform.InverseTransformPoint(item.position);
                         //calc enemy minimap postion
            iconPosX = GetMapPos(playerPos.x, mapWidth, sceneWidth);
            iconPosY = GetMapPos(playerPos.z, mapHeight, sceneHeight);

            if (Application.loadedLevel == 4)
            {
                iconPosX -= 80;
                iconPosY -= 12;
            }

            //draw enemy icon in the minimap
            //we shfit the box by half size of the icon in order to have the icon right in the middle 
            playerPosX = iconPosX - iconHalfSize;
            playerPosY = iconPosY * -1 - iconHalfSize + mapHeight;
            GUI.Box(new Rect(playerPosX, playerPosY, iconSize, iconSize), string.Empty, enemyIcon);
	
        }

 

        //finish drawing
        GUI.EndGroup();
    }
}
