/// <summary>
/// Drives the player character: while the animator's death flag is 0, Update reads horizontal input
/// and moves the CharacterController, then starts AnimerPersonnage, which handles jumping, facing
/// and rock throwing. Trigger callbacks handle pickups, hazards, damage and level exits, changing
/// vie, roche and the points held in Globales. Values that outlive a scene travel through Globales:
/// Start copies lives and banked points in, and the level-exit branches write lives and totals back
/// before loading the next scene. Jump height is carried by forceSaut, which coroutines raise and
/// later reset while Update folds it into the vertical speed.
/// </summary>
[System.Serializable]
public class personnage : UnityEngine.MonoBehaviour
{
    public float vitesseAvance;

    public UnityEngine.AudioClip sonMort;

    public UnityEngine.AudioClip sonPoints;

    public UnityEngine.AudioClip sonSaut;

    public UnityEngine.AudioClip sonRoche;

    public float forceSaut;

    public float gravite;

    /// <summary>
    /// Vertical speed for the current frame, recomputed at the top of each Update as forceSaut
    /// minus gravite; e.g. gravite 9 gives 3 upward during a jump (forceSaut 12) and -9 otherwise.
    /// </summary>
    private float vMont;

    /// <summary>
    /// Sign of the throw direction, 1 or -1, multiplied into the thrown rock's horizontal velocity.
    /// </summary>
    public int direction;

    /// <summary>
    /// Remaining lives; damage that brings it to 0 starts mort, and a vie pickup is only taken
    /// while it is below 5.
    /// </summary>
    public int vie;

    /// <summary>
    /// Rocks carried, kept between 0 and 3 by the pickup and throw checks, and mirrored into
    /// Globales.roches.
    /// </summary>
    public int roche;

    public UnityEngine.Rigidbody objetRoche;

    public UnityEngine.Animator anim;

    public UnityEngine.GameObject modele;

    public int Timer;

    /// <summary>
    /// Flipped on every bullet contact; damage applies only when it is true at contact, so starting
    /// from false only every second bullet hurts.
    /// </summary>
    public bool DommageBalle;

    /// <summary>
    /// When true, pressing left does not turn the model.
    /// </summary>
    public bool versDroite;

    public UnityEngine.UI.Text champsPoints;

    public UnityEngine.Sprite imageRocheVide;

    public UnityEngine.Sprite imageRochePleine;

    public UnityEngine.UI.Image laRoche1;

    public UnityEngine.UI.Image laRoche2;

    public UnityEngine.UI.Image laRoche3;

    /// <summary>
    /// Initial values come from Globales at construction; Start reads vie again.
    /// </summary>
    public personnage()
    {
        vie = Globales.vie;
        roche = Globales.roches;
    }

    public virtual void Start()
    {
        vie = Globales.vie;
        // The animated model is found by name, so Start requires an object named glooMarche with
        // an Animator in the scene.
        modele = UnityEngine.GameObject.Find("glooMarche");
        anim = ((UnityEngine.Animator)(modele.GetComponent(typeof(UnityEngine.Animator))));
        // Points restart from the total banked on entering the level, so points earned before a
        // death are dropped when mort reloads the scene.
        Globales.points = Globales.pointsTotaux;
        afficherPoints();
        UnityEngine.Debug.Log(("Points = " + Globales.points));
        UnityEngine.Debug.Log(("Points totaux = " + Globales.pointsTotaux));
        // The shared rock count and the HUD icons start empty on every scene load.
        Globales.roches = 0;
        afficherRoches(Globales.roches);
        // Requires an AudioSource on this object; its volume follows the shared effect setting.
        this.GetComponent<UnityEngine.AudioSource>().volume = Globales.volumeEffet;
    }

    public virtual void Update()
    {
        // forceSaut is 0 except during a jump or inside a bulle trigger, so normally the character
        // falls at gravite.
        vMont = -gravite + forceSaut;
        var controller = ((UnityEngine.CharacterController)(this.GetComponent(typeof(UnityEngine.CharacterController))));
        // Movement stops once mort sets the death parameter to 1.
        if (anim.GetInteger("mort") == 0)
        {
            var vitesseAux = UnityEngine.Input.GetAxis("Horizontal") * vitesseAvance;
            if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftShift) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightShift))
            {
                // Holding either Shift key multiplies the speed by four.
                vitesseAux *= 4;
            }

            // Absolute value for the animator, e.g. axis -0.5 with vitesseAvance 6 moves at -3 but
            // animates at speed 3.
            var vitesseAbsoluteAux = vitesseAux;
            if (!(vitesseAux >= 0))
            {
                vitesseAbsoluteAux = vitesseAux * -1;
            }

            anim.SetFloat("speed", vitesseAbsoluteAux);
            // Converted from local to world space, then scaled by deltaTime so the speeds are per
            // second.
            var mouvement = this.transform.TransformDirection(vitesseAux, vMont, 0);
            controller.Move(mouvement * UnityEngine.Time.deltaTime);
        }

        var position = this.transform.position;
        // Depth is reset every frame, keeping the character on a single x-y plane.
        position.z = 14.631f;
        this.transform.position = position;
        // A new AnimerPersonnage coroutine starts each frame; most finish at once, but a jump
        // keeps one alive for 0.8 s.
        StartCoroutine(AnimerPersonnage(controller));
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape))
        {
            // Escape returns to the menu; Application.LoadLevel finishes at the end of the frame,
            // so the name stored next is still this level's.
            UnityEngine.Application.LoadLevel("menu");
            Globales.loadedLevel = UnityEngine.Application.loadedLevelName;
            UnityEngine.MonoBehaviour.print(Globales.loadedLevel);
        }
    }

    /// <summary>
    /// Runs one frame's key checks: jump on up or W when grounded, facing on left and right presses
    /// and releases, and a rock throw on E or Space when rocks remain.
    /// </summary>
    public virtual System.Collections.IEnumerator AnimerPersonnage(UnityEngine.CharacterController controller)
    {
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.UpArrow) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.W))
        {
            if (controller.isGrounded)
            {
                this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(sonSaut);
                anim.SetBool("saut", true);
                // A jump holds forceSaut at 12 for 0.5 s, then returns to plain gravity, and the
                // jump animation flag clears 0.3 s later.
                forceSaut = 12;
                yield return new UnityEngine.WaitForSeconds(0.5f);
                forceSaut = 0;
                yield return new UnityEngine.WaitForSeconds(0.3f);
                anim.SetBool("saut", false);
            }
        }

        if (anim.GetInteger("mort") == 0)
        {
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.LeftArrow) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.A))
            {
                // A left press turns the model only when versDroite is false; a right press always
                // turns it.
                if (!versDroite)
                {
                    direction = -1;
                    var uneRotation = modele.transform.eulerAngles;
                    uneRotation.y = 270;
                    modele.transform.eulerAngles = uneRotation;
                }
            }

            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.RightArrow) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.D))
            {
                direction = 1;
                var uneRotation = modele.transform.eulerAngles;
                uneRotation.y = 90;
                modele.transform.eulerAngles = uneRotation;
            }

            // Releasing right faces left and releasing left faces right.
            if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.RightArrow) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.D))
            {
                UnityEngine.MonoBehaviour.print("right up");
                direction = -1;
                var uneRotation = modele.transform.eulerAngles;
                uneRotation.y = 270;
                modele.transform.eulerAngles = uneRotation;
            }

            if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.LeftArrow) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.A))
            {
                UnityEngine.MonoBehaviour.print("left up");
                direction = 1;
                var uneRotation = modele.transform.eulerAngles;
                uneRotation.y = 90;
                modele.transform.eulerAngles = uneRotation;
            }
        }

        if (roche > 0)
        {
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.E) || UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Space))
            {
                // Throwing only happens at normal time scale.
                if (UnityEngine.Time.timeScale == 1)
                {
                    roche--;
                    Globales.roches = roche;
                    afficherRoches(Globales.roches);
                    anim.SetInteger("lance", 1);
                    // The rock spawns at the character, is launched in the character's local frame
                    // at 10 per second along direction and 5 upward, and is destroyed after 10
                    // seconds.
                    var uneRoche = ((UnityEngine.Rigidbody)(UnityEngine.Object.Instantiate(objetRoche, this.transform.position, this.transform.rotation)));
                    uneRoche.velocity = this.transform.TransformDirection(10 * direction, 5, 0);
                    UnityEngine.Object.Destroy(uneRoche.gameObject, 10);
                    // The lance parameter is set and cleared within the same frame.
                    anim.SetInteger("lance", 0);
                }
            }
        }
    }

    /// <summary>
    /// Runs each physics step while overlapping a trigger: picks up a rock when grounded and
    /// holding fewer than 3, and applies a strong lift inside a bulle.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerStay(UnityEngine.Collider objetInfos)
    {
        var controller = this.GetComponent<UnityEngine.CharacterController>();
        if (objetInfos.tag == "RocheRamasser")
        {
            if (controller.isGrounded)
            {
                if (roche < 3)
                {
                    this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(sonRoche);
                    anim.SetBool("ramasse", true);
                    roche++;
                    Globales.roches = roche;
                    afficherRoches(Globales.roches);
                    // Destroying the pickup ends the overlap.
                    UnityEngine.Object.Destroy(objetInfos.gameObject);
                    yield return new UnityEngine.WaitForSeconds(0.4f);
                    anim.SetBool("ramasse", false);
                }
            }
        }

        if (objetInfos.tag == "bulle")
        {
            anim.SetBool("saut", true);
            // forceSaut 30 keeps lifting while inside; OnTriggerExit drops it to 0 after 0.35 s.
            forceSaut = 30;
        }
    }

    public virtual System.Collections.IEnumerator OnTriggerExit(UnityEngine.Collider objetInfos)
    {
        if (objetInfos.tag == "bulle")
        {
            yield return new UnityEngine.WaitForSeconds(0.35f);
            forceSaut = 0;
            anim.SetBool("saut", false);
        }
    }

    /// <summary>
    /// Dispatches on the entered trigger in a fixed order: the mort tag kills first, then named
    /// level-end and Trigger objects, then other tags for damage, a falling rock, a life or points;
    /// only one branch runs.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider objetInfos)
    {
        if (objetInfos.tag == "mort")
        {
            StartCoroutine(mort());
        }
        else
        {
            if (objetInfos.gameObject.name == "finNiveau1")
            {
                // Banked total is the level's points plus 5 per remaining life, e.g. 40 points
                // with 3 lives banks 55.
                Globales.pointsTotaux = Globales.points + vie * 5;
                Globales.vie = vie;
                UnityEngine.Application.LoadLevel("niveau2");
            }
            else
            {
                if (objetInfos.gameObject.name == "finNiveau2")
                {
                    Globales.vie = vie;
                    Globales.pointsTotaux = Globales.points + vie * 5;
                    UnityEngine.Application.LoadLevel("niveau3");
                }
                else
                {
                    if (objetInfos.gameObject.name == "finNiveau3")
                    {
                        Globales.vie = vie;
                        Globales.pointsTotaux = Globales.points + vie * 5;
                        UnityEngine.Application.LoadLevel("loading");
                    }
                    else
                    {
                        if (objetInfos.gameObject.name == "Trigger")
                        {
                            objetInfos.gameObject.SetActiveRecursively(true);
                        }
                        else
                        {
                            if (objetInfos.tag == "ennemi")
                            {
                                // The enemy is untagged and its capsule collider disabled so one
                                // contact costs one life; both come back after 1 s unless that hit
                                // was fatal.
                                objetInfos.tag = "Untagged";
                                var ennemi = ((UnityEngine.CapsuleCollider)(objetInfos.gameObject.GetComponent(typeof(UnityEngine.CapsuleCollider))));
                                ennemi.enabled = false;
                                // PerdreVie runs before the decrement because it picks the HUD
                                // leaf from the current count, e.g. 3 lives animates feuille_3.
                                PerdreVie();
                                vie--;
                                if (vie == 0)
                                {
                                    StartCoroutine(mort());
                                }
                                else
                                {
                                    yield return new UnityEngine.WaitForSeconds(1);
                                    objetInfos.tag = "ennemi";
                                    ennemi.enabled = true;
                                }
                            }
                            else
                            {
                                if (objetInfos.tag == "TriggerRoche")
                                {
                                    // This local roche is the trigger's first child, activated and
                                    // pushed along the character's right axis.
                                    var roche = objetInfos.gameObject.transform.GetChild(0);
                                    roche.gameObject.SetActive(true);
                                    roche.GetComponent<UnityEngine.Rigidbody>().AddForce(this.transform.right * 800);
                                }
                                else
                                {
                                    if (objetInfos.tag == "baril")
                                    {
                                        objetInfos.tag = "Untagged";
                                        UnityEngine.Object.Destroy(objetInfos.gameObject);
                                        PerdreVie();
                                        vie--;
                                        if (vie == 0)
                                        {
                                            StartCoroutine(mort());
                                        }
                                    }
                                    else
                                    {
                                        if (objetInfos.tag == "balle")
                                        {
                                            if (DommageBalle)
                                            {
                                                UnityEngine.Object.Destroy(objetInfos.gameObject);
                                                PerdreVie();
                                                vie--;
                                                if (vie == 0)
                                                {
                                                    StartCoroutine(mort());
                                                }
                                            }

                                            DommageBalle = !DommageBalle;
                                        }
                                        else
                                        {
                                            if (objetInfos.tag == "mine")
                                            {
                                                UnityEngine.MonoBehaviour.print("Boom!");
                                                StartCoroutine(mort());
                                            }
                                            else
                                            {
                                                if (objetInfos.tag == "vie")
                                                {
                                                    // At 5 lives the pickup is left in place.
                                                    if (vie < 5)
                                                    {
                                                        UnityEngine.Object.Destroy(objetInfos.gameObject);
                                                        GagnerVie();
                                                    }
                                                }
                                                else
                                                {
                                                    if (objetInfos.tag == "energie")
                                                    {
                                                        UnityEngine.Object.Destroy(objetInfos.gameObject);
                                                        // Each energy pickup adds 10 to the level's running
                                                        // points.
                                                        Globales.points += 10;
                                                        afficherPoints();
                                                        this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(sonPoints);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Animates the HUD leaf named after the current life count as lost; does nothing at 0 lives.
    /// </summary>
    public virtual void PerdreVie()
    {
        if (vie > 0)
        {
            var path = ("feuille_" + vie);
            // Requires a scene object named feuille_N with an Animator for each life count
            // reached.
            var feuille = ((UnityEngine.Animator)(UnityEngine.GameObject.Find(path).GetComponent(typeof(UnityEngine.Animator))));
            feuille.SetBool("perdre_vie", true);
            feuille.SetBool("gagner_vie", false);
        }
    }

    /// <summary>
    /// Plays the death state and sound, cuts the banked total to three quarters with truncation,
    /// then reloads the current scene after 3 s; e.g. 101 banked becomes 75, which Start then
    /// restores as points.
    /// </summary>
    public virtual System.Collections.IEnumerator mort()
    {
        anim.SetInteger("mort", 1);
        this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(sonMort);
        Globales.pointsTotaux = ((int)(Globales.pointsTotaux * 0.75f));
        yield return new UnityEngine.WaitForSeconds(3);
        UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
    }

    /// <summary>
    /// Increments first, so going from 2 to 3 lives animates feuille_3 as regained.
    /// </summary>
    public virtual void GagnerVie()
    {
        vie++;
        var path = ("feuille_" + vie);
        var feuille = ((UnityEngine.Animator)(UnityEngine.GameObject.Find(path).GetComponent(typeof(UnityEngine.Animator))));
        feuille.SetBool("gagner_vie", true);
        feuille.SetBool("perdre_vie", false);
    }

    public virtual void afficherPoints()
    {
        // Shows the running level points, not the banked total.
        champsPoints.text = (System.Convert.ToString(Globales.points) + " point(s)");
    }

    /// <summary>
    /// Fills the three icons from laRoche3 toward laRoche1; counts outside 0 to 3 show all empty.
    /// </summary>
    public virtual void afficherRoches(int nbRoches)
    {
        switch (nbRoches)
        {
            case 0:
                laRoche1.sprite = imageRocheVide;
                laRoche2.sprite = imageRocheVide;
                laRoche3.sprite = imageRocheVide;
                break;
            case 1:
                laRoche1.sprite = imageRocheVide;
                laRoche2.sprite = imageRocheVide;
                laRoche3.sprite = imageRochePleine;
                break;
            case 2:
                laRoche1.sprite = imageRocheVide;
                laRoche2.sprite = imageRochePleine;
                laRoche3.sprite = imageRochePleine;
                break;
            case 3:
                laRoche1.sprite = imageRochePleine;
                laRoche2.sprite = imageRochePleine;
                laRoche3.sprite = imageRochePleine;
                break;
            default:
                laRoche1.sprite = imageRocheVide;
                laRoche2.sprite = imageRocheVide;
                laRoche3.sprite = imageRocheVide;
                break;
        }
    }

    public virtual void Main()
    {
    }
}
