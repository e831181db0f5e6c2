/*
 * Places a UI marker at the target's screen position and shows the player's distance to it in
 * metres. The static target is set by the pizza and delivery scripts and falls back to the pizza
 * spawn point.
 */
using UnityEngine;
using UnityEngine.UI;

public class waypointSystem : MonoBehaviour
{
    public Image img;
    public static Transform target;
    public static Transform pizzaPlace;

    public Text meter;
    public Rigidbody player;
    // Start is called before the first frame update
    void Start()
    {
        pizzaPlace = GameObject.Find("pizzaSpawnLocation").transform;
        
    }

    // Update is called once per frame
    void Update()
    {
        if(target != null){
            float minX = img.GetPixelAdjustedRect().width / 2;
            float maxX = Screen.width - minX;

            float minY = img.GetPixelAdjustedRect().height / 2;
            float maxY = Screen.height - minY;

            Vector2 pos = Camera.main.WorldToScreenPoint(target.position);
            // A target behind this object's forward projects to the wrong side, so the marker
            // jumps to the edge opposite its projected x.
            if(Vector3.Dot(target.position - transform.position, transform.forward) < 0){
                if(pos.x < Screen.width / 2){
                    pos.x = maxX;
                } else {
                    pos.x = minX;
                }
            }
            // Clamping by half the image size keeps it fully on screen, e.g. width 64 gives x from
            // 32 to Screen.width - 32.
            pos.x = Mathf.Clamp(pos.x, minX, maxX);
            pos.y = Mathf.Clamp(pos.y, minY, maxY);
            img.transform.position = pos;

            // The int cast truncates, so 12.9 shows "12M".
            meter.text = ((int)Vector3.Distance(target.position, player.position)).ToString() + "M";
        } else{
            target = pizzaPlace;
        }
    }
}
