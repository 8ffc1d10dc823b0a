using UnityEngine;

[RequireComponent(typeof(Flipable))]
public class FlipSensor : MonoBehaviour {

    /// <summary>
    /// Polls for walls and ledges and asks the Flipable parent to turn.
    /// </summary>
    public LayerMask WhatIsWallLayer;
    public LayerMask WhatIsGroundLayer;
    public Transform WallSensor;
    public Transform FallSenson;
        
    Flipable flipable;
    Collider2D[] collisions;
    public float UpdateTime = 0.06667f;
    // Use this for initialization
    void Start () {
        flipable = GetComponentInParent<Flipable>();
        collisions = new Collider2D[1];
    }

    void OnEnable()
    {
        // With 0.06667 the check runs about 15 times a second. Enabling and disabling this object
        // starts and stops it.
        InvokeRepeating("CheckCollisions", 0.0f, UpdateTime); //ejecutar un método repetidamente durante un intervalo de tiempo específico
    }

    void OnDisable()
    {
        CancelInvoke("CheckCollisions"); //cancela todas las llamadas de invocación
    }

    void CheckCollisions()
    {
        // A one-slot buffer is enough because only whether the count is above zero is used.
        int wallsFound = Physics2D.OverlapCircleNonAlloc(WallSensor.position, 0.01f, collisions, WhatIsWallLayer);

        if(wallsFound > 0)
        {
            flipable.Flip(); //invierte la direccion
            // Returning keeps to at most one Flip per check.
            return;
        }

        int groundFound = Physics2D.OverlapCircleNonAlloc(FallSenson.position, 0.01f, collisions, WhatIsGroundLayer);
        // No ground under FallSenson means a ledge ahead.
        if(groundFound == 0)
        {
            flipable.Flip();
        }
        
    }
	
}
