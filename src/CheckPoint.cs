/*
 * Animates a checkpoint with a looping pulse of tint alpha and vertical texture scale. On its
 * first trigger contact it bumps GameController's checkpoint count, records itself in a static
 * list and deactivates.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {
    float alpha = 0.2f;
    float color = 0.5f;
    float size = 0.65f;
    bool alphaForward = true;
    bool sizeForward = true;
    string checkpointResourcesPath = string.Empty;

    void Start()
    {
    }

    /// <summary>
    /// Update is called once per frame
    /// </summary>
	void Update () 
    {
        //alpha
        if(alphaForward)
        {
            // Alpha climbs at 0.5 per second and falls at 1 per second between 0.4 and 0.7, so a
            // rise takes 0.6 s and a fall 0.3 s; the start value 0.2 only lengthens the first
            // rise.
            alpha += Time.deltaTime / 2;
            if(alpha > 0.7f)
            {
                alpha = 0.7f;
                alphaForward = false;
            }
        }
        else
        {
            alpha -= Time.deltaTime;
            if (alpha < 0.4f)
            {
                alpha = 0.4f;
                alphaForward = true;
            }
        }

        //size
        if (sizeForward)
        {
            // Size rises at 0.1 per second from 0.65 to 0.7 (0.5 s) and drops back in 0.05 s.
            size += Time.deltaTime / 10;
            if (size > 0.7f)
            {
                size = 0.7f;
                sizeForward = false;
            }
        }
        else
        {
            size -= Time.deltaTime;
            if (size < 0.65f)
            {
                size = 0.65f;
                sizeForward = true;
            }
        }

        renderer.material.SetColor("_TintColor", new Color(0.3f, 0.2f, 0, alpha));
        renderer.material.mainTextureScale = new Vector2(renderer.material.mainTextureScale.x, size);
	}

    /// <summary>
    /// OnTriggerEnter
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        // The tag acts as a one-shot guard: once it is set below, later trigger entries are
        // ignored.
        if (gameObject.tag != "Obstacle_Done")
        {
            GameController.getInstance().gameCheckpoints++;
            GameController.inactiveGameCheckpoints.Add(gameObject);
            gameObject.tag = "Obstacle_Done";

            NGUITools.SetActive(gameObject,false);
        }
    }

    /// <summary>
    /// LoadCheckpoint
    /// </summary>
    public GameObject LoadCheckpoint()
    {
        // Yields null if the resource is missing or is not a GameObject.
        return Resources.Load(checkpointResourcesPath, typeof(GameObject)) as GameObject;
    }
}
