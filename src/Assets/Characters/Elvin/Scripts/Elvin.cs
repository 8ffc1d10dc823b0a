/*
 * Runs the player character as a state machine on a 2D rigidbody. Each frame, Update first clamps
 * fall speed and forward speed. It then requests the dead state when forward speed is below
 * maxRunVelocity, and requests fallingDown when moving downward outside the states that handle
 * vertical motion themselves. After refreshing the grounded flag with a circle overlap, it hands
 * control to the current State's Update, while FixedUpdate hands physics work to the state. Every
 * transition goes through ChangeState, which defers the ExitState/EnterState swap to the end of
 * the frame. Requesting dead sets gameEnded, which stops Update and blocks all later state
 * requests.
 */
using elvin.characters.elvin;
using Cyvizo.Characters;
using Cyvizo.Game;
using Cyvizo.Util.Messagin;
using Cyvizo.Util.Services;
using System;
using System.Collections;
using UnityEngine;

namespace elvin.characters.elvin
{

    public class Elvin : MonoBehaviour
    {
        /// <summary>
        /// Radius of the ground circle around groundCheck; PenguinMounted reuses it for its water
        /// check.
        /// </summary>
        [Range(0, 1)] public float groundedRadius = .4f;
        /// <summary>
        /// Layers that CheckGround counts as ground.
        /// </summary>
        [SerializeField] internal LayerMask m_WhatIsGround;
        /// <summary>
        /// Layers that PenguinMounted treats as swimmable water under groundCheck.
        /// </summary>
        [SerializeField] internal LayerMask PenguinLayerGround;

        [SerializeField] internal float maxRunVelocity;
        [SerializeField] internal float jumpVelocity;
        [SerializeField] internal float cowForce;
        [SerializeField] internal float cowGravity;
        [SerializeField] internal float penguinJumpVelocity;
        [SerializeField] internal float penguinRunVelocity;

        public float deadJumpForce = 150;
        public float minVelocity = -1.5f;
        public Transform groundCheck;

        private bool grounded;
        internal Animator anim;
        internal Rigidbody2D rb;
        /// <summary>
        /// Only the hit count from OverlapCircleNonAlloc is read, so two slots are enough to tell
        /// whether any ground is touched.
        /// </summary>
        private Collider2D[] results = new Collider2D[2];

        //Assigned colliders
        [SerializeField] public BoxCollider2D headCollider;
        [SerializeField] public BoxCollider2D bodyCollider;
        [SerializeField] public BoxCollider2D feetCollider;
        [SerializeField] public CircleCollider2D cowCollider;

        public bool gameEnded = false;

        /// <summary>
        /// Level start and end X positions, captured in Start from this transform and from the
        /// object tagged PlayerWinGameTrigger.
        /// </summary>
        internal float startLevelPosition;
        internal float endLevelPosition;
        internal int percentage;

        //States
        public State run;
        public State jump;
        public State enemyJump;
        public State dead;
        public State fallingDown;
        public State cowMounted;
        public State batMounted;
        public State penguinMounted;
        public State onJellyFish;

        public State currentState; //nuestro estado actual, cargado

        public GameObject puffParticles;
        public GameObject waterDropLose;
        public GameObject penguinSplash;
        public GameObject hit;

        public Transform penguinSplashSpawnPosition;

        public AudioSource jumpSource;
        public AudioSource cowSource;

        public bool Grounded { get { return grounded; } }

        internal bool cinematicMode = false;

        /// <summary>
        /// Read by Dead: when false, the hit effect is spawned at hitPosition.
        /// </summary>
        public bool killedByWater;
        /// <summary>
        /// First contact point of the latest collision, recorded in OnCollisionEnter2D.
        /// </summary>
        public Vector2 hitPosition;

        private void Awake()
        {
            anim = GetComponentInChildren<Animator>();
            rb = GetComponent<Rigidbody2D>();

            // Starting at exactly maxRunVelocity matters because Update treats any x speed below
            // it as death.
            rb.velocity = new Vector2(maxRunVelocity, 0);
            MessageBus.Instance.Subscribe<CinematicEvent>(OnCinematicEvent);
        }

        // Use this for initialization
        void Start()
        {

            //setear estados, arrancar desde abajo
            run = new Run(this);
            dead = new Dead(this);
            jump = new Jump(this);
            enemyJump = new EnemyJump(this);
            fallingDown = new FallingDown(this);
            cowMounted = new CowMounted(this);
            // batMounted is a plain ElvinState with no overrides of its own.
            batMounted = new ElvinState(this);
            penguinMounted = new PenguinMounted(this);
            onJellyFish = new OnJellyFish(this);

            // Assigned directly, so Run.EnterState is not called for the first state.
            currentState = run; //asigno el estado inicial

            startLevelPosition = transform.position.x;
            // The scene must contain an object with this tag, or the next line fails on a null
            // result.
            GameObject endLevelTrigger = GameObject.FindGameObjectWithTag("PlayerWinGameTrigger");
            endLevelPosition = endLevelTrigger.transform.position.x;
        }

        void Update()
        {
            if (gameEnded)
                return;

            anim.SetFloat("vSpeed", rb.velocity.y);

            if (currentState != penguinMounted)
            {
                // Fall speed clamp: with minVelocity -1.5, a y speed of -3 becomes -1.5. The
                // penguin state is exempt from both clamps.
                if (rb.velocity.y < minVelocity)
                    rb.velocity = new Vector2(rb.velocity.x, minVelocity); //establecer velocidad limite de caida
            }
            
            if (currentState != penguinMounted)
            {
                if (rb.velocity.x > maxRunVelocity)
                    rb.velocity = new Vector2(maxRunVelocity, rb.velocity.y);
            }
            
            // Any forward speed under the cap, for example 2.9 against a cap of 3 after hitting a
            // wall, requests death; returning skips the ground check and the state update this
            // frame.
            if (rb.velocity.x < maxRunVelocity && currentState != dead)
            {
                ChangeState(dead);
                return;
            }

            if (currentState != onJellyFish && currentState != cowMounted &&  currentState != penguinMounted && currentState != fallingDown)
            {
                // Rounding to five decimals keeps tiny noise from counting as falling: -0.000004
                // rounds to zero and is ignored, while -0.01 switches to fallingDown.
                if (Math.Round(rb.velocity.y, 5) < 0)
                {
                    ChangeState(fallingDown);
                }
            }

            // Runs before the state's Update, so states read this frame's Grounded value.
            CheckGround();

            currentState.Update(); //update de acuerdo al estado
        }

        void FixedUpdate()
        {
            currentState.FixedUpdate();
        }

        void CheckGround()
        {
            grounded = false;
            //devuelve todos los colliders que pisa, del layer elegido
            int groundFound = Physics2D.OverlapCircleNonAlloc(groundCheck.position, groundedRadius, results, m_WhatIsGround);

            if (groundFound > 0)
            {
                grounded = true;
            }

            anim.SetBool("Ground", grounded);

        }

        //Cambio de estado, con una corrutina entre frame y frame para evitar errores
        public void ChangeState(State newState)
        {

            // Requests are dropped once the game has ended. The duplicate check only compares
            // against the active state, so two different requests in one frame both get swapped
            // in, in order.
            if (gameEnded)
                return;
            if (newState == currentState)
                return;
            // Set at request time, so requests made later in the same frame are dropped even
            // though the dead swap itself happens at end of frame.
            if (newState == dead)
                gameEnded = true;

            StartCoroutine(waitNextFrame(newState));
        }

        public void DoExtraJump()
        {
            ChangeState(enemyJump);
        }

        public bool IsFalling()
        {
            return currentState == fallingDown;
        }

        /// <summary>
        /// Returns true only in jump, enemyJump, run or onJellyFish while not past the marker. A
        /// null marker counts as passed, so it returns false. Example: x 5.0 against marker 4.95
        /// gives 4.9 &gt; 4.95, which is false, so it is not passed and death applies in run.
        /// </summary>
        public bool ShouldDead(Transform maxDeadPositon)
        {
            bool passedDeadPosition = true;

            if (maxDeadPositon != null)
                passedDeadPosition =  transform.position.x - 0.1f > maxDeadPositon.position.x;

            return (currentState == jump || currentState == enemyJump || currentState == run || currentState == onJellyFish)  && !passedDeadPosition;
        }


        IEnumerator waitNextFrame(State newState)
        {
            // Waiting until end of frame lets every state Update finish on the old state before
            // the swap.
            yield return new WaitForEndOfFrame();

            currentState.ExitState();
            currentState = newState;
            currentState.EnterState();
        }

        void OnCinematicEvent(object data)
        {
            cinematicMode = true;
        }

        void OnCollisionEnter2D(Collision2D col)
        {
            // Only the first contact point is kept.
            hitPosition = col.contacts[0].point;
        }

        void OnDestroy()
        {
            MessageBus.Instance.UnSubscribe<CinematicEvent>(OnCinematicEvent);
            // Dead subscribed its handler in its constructor, so it is removed here; the null
            // guard covers destruction before Start built the states.
            if (dead != null)
                MessageBus.Instance.UnSubscribe<WaterDropAchieved>(((Dead)dead).OnWaterDropAchieved);
        }
    }
}
