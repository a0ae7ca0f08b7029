/*
 * Keeps a fixed pool of scenery and creature objects, all created once in Start. Whenever outside
 * code sets the static loadtree flag, it moves part of that pool to random spots ahead of this
 * object and spawns a new fog instance. The static prefabno picks which group is moved: grass only
 * (1), trees (2), dog copies (3), Zombie copies (4), or a mix of trees, Zombies and dogs (5).
 * Update handles one request and clears loadtree itself, so a caller sets prefabno first and then
 * raises the flag. Each mode keeps its own counter, which swaps between two grass sets on later
 * requests.
 */
using UnityEngine;

/// <summary>
/// Attach to the object that acts as the placement origin, because Update reads this object's
/// transform for every position it computes.
/// </summary>
public class TreeLoad : MonoBehaviour
{
    public GameObject tree1, tree2, tree3;
    /// <summary>
    /// Prefab for all sixteen preLoadedDog copies; Start gives each copy a numeric name.
    /// </summary>
    public GameObject dog;
    /// <summary>
    /// Prefab for all sixteen preLoadedMale copies, which Start names the same way as the dogs.
    /// </summary>
    public GameObject Zombie;

    /// <summary>
    /// Copied once in Start, and every branch that handles a request moves that single copy to 5
    /// units past throwPosForword.
    /// </summary>
    public GameObject GrassLoader;
    /// <summary>
    /// Grass1 and Grass2 are each copied twice, giving two grass sets that requests use in turn.
    /// </summary>
    public GameObject Grass1;
    public GameObject Grass2;
    public GameObject Bush;

    /// <summary>
    /// Instantiated afresh on every handled request, 30 units past throwPosForword on world z;
    /// unlike everything else here it is not taken from the pool.
    /// </summary>
    public GameObject fog;

    /// <summary>
    /// Overwritten at the start of every Update with the world-space point that lies distance units
    /// along this object's local forward axis.
    /// </summary>
    private Vector3 throwPosForword;
    /// <summary>
    /// Mode selector that Update reads only while loadtree is true; values 1 to 5 each have a
    /// branch. Because it is static, every TreeLoad in the scene shares it and other scripts can
    /// set it without a reference.
    /// </summary>
    public static int prefabno = 1;
    /// <summary>
    /// Request flag: other code sets it true, and Update handles one request and sets it back to
    /// false. If prefabno is outside 1 to 5, no branch runs and the flag stays true frame after
    /// frame.
    /// </summary>
    public static bool loadtree = false;
    /// <summary>
    /// Local forward offset used for throwPosForword. TransformPoint applies this object's scale,
    /// so a z scale of 2 puts the point 36 world units away instead of 18.
    /// </summary>
    private float distance = 18;

    private float playerdistance;

    /// <summary>
    /// Three-state counter for mode 2: 1 means the trees have not been placed yet, and after that
    /// it alternates between 2 and 3 to switch grass sets.
    /// </summary>
    private int preLoadedTreeNo = 1;

    /// <summary>
    /// First tree set, moved by modes 2 and 5.
    /// </summary>
    private GameObject preLoadedTree1, preLoadedTree2, preLoadedTree3, preLoadedTree4, preLoadedTree5, preLoadedTree6, preLoadedTree7, preLoadedTree8;
    /// <summary>
    /// Second tree set, moved together with the first; its z ranges reach farther ahead.
    /// </summary>
    private GameObject preLoadedTree2_1, preLoadedTree2_2, preLoadedTree2_3, preLoadedTree2_4, preLoadedTree2_5, preLoadedTree2_6, preLoadedTree2_7, preLoadedTree2_8;

    /// <summary>
    /// Grass set A (copies of Grass1 and Grass2), plus the one shared GrassLoader copy.
    /// </summary>
    private GameObject preLoadedGrassLoader, preLoadedGrass1, preLoadedGrass2;
    /// <summary>
    /// Grass set B, moved instead of set A on alternate requests.
    /// </summary>
    private GameObject preLoadedGrass2_1, preLoadedGrass2_2;

    /// <summary>
    /// First dog set; only mode 3 moves it.
    /// </summary>
    private GameObject preLoadedDog1, preLoadedDog2, preLoadedDog3, preLoadedDog4, preLoadedDog5, preLoadedDog6, preLoadedDog7, preLoadedDog8;
    /// <summary>
    /// Second dog set, moved by mode 3 and also by mode 5.
    /// </summary>
    private GameObject preLoadedDog2_1, preLoadedDog2_2, preLoadedDog2_3, preLoadedDog2_4, preLoadedDog2_5, preLoadedDog2_6, preLoadedDog2_7, preLoadedDog2_8;

    /// <summary>
    /// First Zombie set, moved by modes 4 and 5.
    /// </summary>
    private GameObject preLoadedMale1, preLoadedMale2, preLoadedMale3, preLoadedMale4, preLoadedMale5, preLoadedMale6, preLoadedMale7, preLoadedMale8;
    /// <summary>
    /// Second Zombie set, moved only by mode 4.
    /// </summary>
    private GameObject preLoadedMale2_1, preLoadedMale2_2, preLoadedMale2_3, preLoadedMale2_4, preLoadedMale2_5, preLoadedMale2_6, preLoadedMale2_7, preLoadedMale2_8;

    /// <summary>
    /// Two-state toggle for mode 1: 1 selects grass set A and 2 selects set B.
    /// </summary>
    private int preLoadedGrassNo = 1;

    /// <summary>
    /// Counters for modes 3, 4 and 5, each following the same 1, then 2 and 3 alternating, cycle as
    /// preLoadedTreeNo.
    /// </summary>
    private int preLoadedDogNo = 1;
    private int preLoadedMaleZombieNo = 1;
    private int preLoadedMaleDogNo = 1;

    // Use this for initialization
    void Start()
    {
        // Static fields keep their values across scene loads. Start puts them back so that a
        // request left from earlier does not fire on the first frame, and mode 1 becomes the
        // default.
        loadtree = false;
        prefabno = 1;
        preLoadedTreeNo = 1;
        preLoadedGrassNo = 1;
        preLoadedDogNo = 1;
        preLoadedMaleZombieNo = 1;
        preLoadedMaleDogNo = 1;

        // Every pooled object is created at the world origin and stays there until a request moves
        // it. Trees get Euler(90,180,0); Tree1 to Tree3 and Tree2_1 to Tree2_3 come from tree2,
        // and the other ten come from tree3.
        preLoadedTree1 = Instantiate(tree2, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree2 = Instantiate(tree2, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree3 = Instantiate(tree2, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree4 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree5 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree6 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree7 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree8 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree2_1 = Instantiate(tree2, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree2_2 = Instantiate(tree2, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree2_3 = Instantiate(tree2, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree2_4 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree2_5 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree2_6 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree2_7 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;
        preLoadedTree2_8 = Instantiate(tree3, new Vector3(0, 0, 0), Quaternion.Euler(90, 180, 0)) as GameObject;

        // One GrassLoader copy and two copies each of Grass1 and Grass2, all with no rotation.
        preLoadedGrassLoader = Instantiate(GrassLoader, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        preLoadedGrass1 = Instantiate(Grass1, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        preLoadedGrass2 = Instantiate(Grass2, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        preLoadedGrass2_1 = Instantiate(Grass1, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        preLoadedGrass2_2 = Instantiate(Grass2, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

        // Dog and Zombie copies are only turned 180 degrees about y, unlike the trees.
        preLoadedDog1 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        // The integer overload of Random.Range excludes its upper bound, so this name is a number
        // from 100 to 199. Across all thirty-two dog and Zombie copies the number bands never
        // overlap, so no two copies can share a name.
        preLoadedDog1.name = UnityEngine.Random.Range(100, 200).ToString();
        preLoadedDog2 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog2.name = UnityEngine.Random.Range(201, 300).ToString();
        preLoadedDog3 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog3.name = UnityEngine.Random.Range(301, 400).ToString();
        preLoadedDog4 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog4.name = UnityEngine.Random.Range(500, 600).ToString();
        preLoadedDog5 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog5.name = UnityEngine.Random.Range(700, 800).ToString();
        preLoadedDog6 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog6.name = UnityEngine.Random.Range(900, 1000).ToString();
        preLoadedDog7 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog7.name = UnityEngine.Random.Range(1100, 1200).ToString();
        preLoadedDog8 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog8.name = UnityEngine.Random.Range(1300, 1400).ToString();

        preLoadedDog2_1 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog2_1.name = UnityEngine.Random.Range(1500, 1600).ToString();
        preLoadedDog2_2 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog2_2.name = UnityEngine.Random.Range(1700, 1800).ToString();
        preLoadedDog2_3 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog2_3.name = UnityEngine.Random.Range(1900, 2000).ToString();
        preLoadedDog2_4 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog2_4.name = UnityEngine.Random.Range(2100, 2200).ToString();
        preLoadedDog2_5 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog2_5.name = UnityEngine.Random.Range(2300, 2400).ToString();
        preLoadedDog2_6 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog2_6.name = UnityEngine.Random.Range(2500, 2600).ToString();
        preLoadedDog2_7 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog2_7.name = UnityEngine.Random.Range(2700, 2800).ToString();
        preLoadedDog2_8 = Instantiate(dog, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedDog2_8.name = UnityEngine.Random.Range(2900, 3000).ToString();
        // Zombie names start at 4100, above every dog band, all of which end below 3000.
        preLoadedMale1 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale1.name = UnityEngine.Random.Range(4100, 4200).ToString();
        preLoadedMale2 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale2.name = UnityEngine.Random.Range(4200, 4300).ToString();
        preLoadedMale3 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale3.name = UnityEngine.Random.Range(4301, 4400).ToString();
        preLoadedMale4 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale4.name = UnityEngine.Random.Range(4401, 4500).ToString();
        preLoadedMale5 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale5.name = UnityEngine.Random.Range(4501, 4600).ToString();
        preLoadedMale6 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale6.name = UnityEngine.Random.Range(4601, 4700).ToString();
        preLoadedMale7 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale7.name = UnityEngine.Random.Range(4701, 4800).ToString();
        preLoadedMale8 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale8.name = UnityEngine.Random.Range(4801, 4900).ToString();

        // The second Zombie set takes bands from 5100 upward, above the first set's top of 4899.
        preLoadedMale2_1 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale2_1.name = UnityEngine.Random.Range(5100, 5200).ToString();
        preLoadedMale2_2 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale2_2.name = UnityEngine.Random.Range(5200, 5300).ToString();
        preLoadedMale2_3 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale2_3.name = UnityEngine.Random.Range(5301, 5400).ToString();
        preLoadedMale2_4 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale2_4.name = UnityEngine.Random.Range(5401, 5500).ToString();
        preLoadedMale2_5 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale2_5.name = UnityEngine.Random.Range(5501, 5600).ToString();
        preLoadedMale2_6 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale2_6.name = UnityEngine.Random.Range(5601, 5700).ToString();
        preLoadedMale2_7 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        preLoadedMale2_7.name = UnityEngine.Random.Range(5701, 5800).ToString();
        preLoadedMale2_8 = Instantiate(Zombie, new Vector3(0, 0, 0), Quaternion.Euler(0, 180, 0)) as GameObject;
        
        
        preLoadedMale2_8.name = UnityEngine.Random.Range(5801, 5900).ToString();
    }

    // Update is called once per frame
    void Update()
    {

        // This is computed every frame, even when no request is pending, so a request always uses
        // this object's pose in the frame that handles it. Example: at the origin, facing world +z
        // with unit scale, this gives (0,0,18).
        throwPosForword = transform.TransformPoint(Vector3.forward * distance);

        // One frame handles the whole request, and each handled branch ends by setting loadtree to
        // false.
        if (loadtree == true)
        {

            // huge grass positioning
            if (prefabno == 1)
            {

                // Mode 1 moves only the GrassLoader, one grass set and a new fog; the toggle
                // chooses set A this time and set B next time.
                if (preLoadedGrassNo == 1)
                {

                    // The fog lands 30 units past throwPosForword on world z, so with (0,0,18) it
                    // sits at (0,0,48). The returned object is not stored, so this script keeps no
                    // handle to move or remove it later.
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    // GrassLoader, Grass1 and Grass2 go 5, 15 and 20 units past throwPosForword,
                    // at fixed heights; from (0,0,18) that gives z values of 23, 33 and 38. Only z
                    // gets an offset, so the row runs along world z and does not follow this
                    // object's facing.
                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    preLoadedGrass1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);

                    // The next mode 1 request uses set B, while set A stays where it was just
                    // placed.
                    preLoadedGrassNo = 2;
                }
                else
                {
                    // Same layout as set A, applied to the set B copies.
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    preLoadedGrass2_1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2_2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);

                    preLoadedGrassNo = 1;
                }

                // Clears the request whichever grass set was chosen.
                loadtree = false;
            }


            // trees positioning
            if (prefabno == 2)
            {

                // State 1 runs only on the first mode 2 request after Start. It places all sixteen
                // trees and grass set A, and later requests cycle through states 2 and 3, which
                // move grass only. The trees therefore keep these positions unless mode 5 moves
                // them.
                if (preLoadedTreeNo == 1)
                {
                    // The GrassLoader and the fog use the same offsets as in mode 1.
                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    // Most trees are offset from this object's own position rather than from
                    // throwPosForword, with random spans added along world x and z. The float
                    // overload of Range includes both ends, so this tree lands within 30 units
                    // either side on x and 35 to 50 units ahead on z.
                    preLoadedTree1.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-30f, 30f), 5.47f, transform.position.z + UnityEngine.Random.Range(35f, 50f));
                    // Subtracting Range(3,35) puts this tree 3 to 35 units toward -x.
                    preLoadedTree2.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(3f, 35f), 5.47f, transform.position.z + UnityEngine.Random.Range(30f, 50f));
                    preLoadedTree3.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-26f, 28f), 5.47f, transform.position.z + UnityEngine.Random.Range(35f, 60f));
                    preLoadedTree4.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-19f, 30f), 5.47f, transform.position.z + UnityEngine.Random.Range(25f, 60f));
                    preLoadedTree5.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-25f, 15f), 5.47f, transform.position.z + UnityEngine.Random.Range(30f, 60f));
                    preLoadedTree6.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-5f, 25f), 5.47f, transform.position.z + UnityEngine.Random.Range(45f, 55f));
                    // Tree7 and Tree8 are based on throwPosForword and sit at y 5 rather than
                    // 5.47. Subtracting Range(-15,25) gives an x offset from -25 to +15.
                    preLoadedTree7.transform.position = new Vector3(throwPosForword.x - UnityEngine.Random.Range(-15f, 25f), 5, throwPosForword.z + UnityEngine.Random.Range(30f, 65f));
                    preLoadedTree8.transform.position = new Vector3(throwPosForword.x - UnityEngine.Random.Range(-10f, 20f), 5, throwPosForword.z + UnityEngine.Random.Range(35f, 55f));

                    // The second set repeats the pattern with z spans reaching up to 85, so it
                    // fills the area beyond the first set.
                    preLoadedTree2_1.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-20f, 10f), 5.47f, transform.position.z + UnityEngine.Random.Range(45f, 70f));
                    preLoadedTree2_2.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(-3f, 25f), 5.47f, transform.position.z + UnityEngine.Random.Range(40f, 70f));
                    preLoadedTree2_3.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-26f, 28f), 5.47f, transform.position.z + UnityEngine.Random.Range(45f, 80f));
                    preLoadedTree2_4.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-15f, 30f), 5.47f, transform.position.z + UnityEngine.Random.Range(45f, 80f));
                    preLoadedTree2_5.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-35f, 15f), 5.47f, transform.position.z + UnityEngine.Random.Range(50f, 80f));
                    preLoadedTree2_6.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-25f, 25f), 5.47f, transform.position.z + UnityEngine.Random.Range(55f, 85f));
                    preLoadedTree2_7.transform.position = new Vector3(throwPosForword.x - UnityEngine.Random.Range(5f, 25f), 5, throwPosForword.z + UnityEngine.Random.Range(50f, 85f));
                    preLoadedTree2_8.transform.position = new Vector3(throwPosForword.x - UnityEngine.Random.Range(-30f, 20f), 5, throwPosForword.z + UnityEngine.Random.Range(45f, 75f));

                    // Grass set A moves with the trees. The next request, in state 2, uses set B.
                    preLoadedGrass1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);

                    // The next mode 2 request moves only the GrassLoader, grass set B and a new
                    // fog.
                    preLoadedTreeNo = 2;
                    loadtree = false;

                }
                else if (preLoadedTreeNo == 2)
                {
                    // State 2 leaves every tree where it is and moves only the grass and fog.
                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    preLoadedGrass2_1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2_2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    // State 3 follows; it uses set A and hands back to 2, so states 2 and 3
                    // alternate.
                    preLoadedTreeNo = 3;
                    loadtree = false;
                }
                else
                {
                    // State 3 has the same layout as state 2, applied to grass set A.
                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));
                    preLoadedGrass1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    // Returns to 2 and never to 1, so the full tree layout in this mode happens
                    // only once per Start.
                    preLoadedTreeNo = 2;
                    loadtree = false;
                }

            }
            else if (prefabno == 3)
            {
                // Mode 3 uses the same three-state cycle as mode 2, and places both dog sets only
                // in state 1.
                if (preLoadedDogNo == 1)
                {

                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    preLoadedGrass1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);

                    // Dogs stand at y 0. Dog1 to Dog4 are offset from this object's position; Dog1
                    // lands 0 to 30 units toward +x and 30 to 35 ahead on world z.
                    preLoadedDog1.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(0f, 30f), 0, transform.position.z + UnityEngine.Random.Range(30f, 35f));
                    preLoadedDog2.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(5f, 25f), 0, transform.position.z + UnityEngine.Random.Range(30f, 45f));
                    preLoadedDog3.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(10f, 20f), 0, transform.position.z + UnityEngine.Random.Range(30f, 40f));
                    // Subtracting Range(0,10) puts Dog4 anywhere from 0 to 10 units toward -x.
                    preLoadedDog4.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(0f, 10f), 0, transform.position.z + UnityEngine.Random.Range(25f, 30f));
                    // Dog5 to Dog8 share one span from throwPosForword: 0 to 15 on x and 35 to 55
                    // on z. From (0,0,18), their z falls between 53 and 73, so they can overlap
                    // each other.
                    preLoadedDog5.transform.position = new Vector3(throwPosForword.x + UnityEngine.Random.Range(0f, 15f), 0, throwPosForword.z + UnityEngine.Random.Range(35f, 55f));
                    preLoadedDog6.transform.position = new Vector3(throwPosForword.x + UnityEngine.Random.Range(0f, 15f), 0, throwPosForword.z + UnityEngine.Random.Range(35f, 55f));
                    preLoadedDog7.transform.position = new Vector3(throwPosForword.x + UnityEngine.Random.Range(0f, 15f), 0, throwPosForword.z + UnityEngine.Random.Range(35f, 55f));
                    preLoadedDog8.transform.position = new Vector3(throwPosForword.x + UnityEngine.Random.Range(0f, 15f), 0, throwPosForword.z + UnityEngine.Random.Range(35f, 55f));

                    // The second dog set repeats the first set's x spans and moves some z spans
                    // farther ahead, for example Dog2_4 at 35 to 50 against Dog4's 25 to 30.
                    preLoadedDog2_1.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(0f, 30f), 0, transform.position.z + UnityEngine.Random.Range(30f, 35f));
                    preLoadedDog2_2.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(5f, 25f), 0, transform.position.z + UnityEngine.Random.Range(35f, 45f));
                    preLoadedDog2_3.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(10f, 20f), 0, transform.position.z + UnityEngine.Random.Range(30f, 40f));
                    preLoadedDog2_4.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(0f, 10f), 0, transform.position.z + UnityEngine.Random.Range(35f, 50f));
                    preLoadedDog2_5.transform.position = new Vector3(throwPosForword.x + UnityEngine.Random.Range(0f, 15f), 0, throwPosForword.z + UnityEngine.Random.Range(45f, 55f));
                    preLoadedDog2_6.transform.position = new Vector3(throwPosForword.x + UnityEngine.Random.Range(0f, 15f), 0, throwPosForword.z + UnityEngine.Random.Range(35f, 55f));
                    preLoadedDog2_7.transform.position = new Vector3(throwPosForword.x + UnityEngine.Random.Range(0f, 15f), 0, throwPosForword.z + UnityEngine.Random.Range(31f, 55f));
                    preLoadedDog2_8.transform.position = new Vector3(throwPosForword.x + UnityEngine.Random.Range(0f, 15f), 0, throwPosForword.z + UnityEngine.Random.Range(30f, 55f));

                    // Later mode 3 requests move grass only. The first dog set stays put until
                    // Start runs again, and the second set moves only if mode 5 runs.
                    preLoadedDogNo = 2;
                    loadtree = false;
                }
                else if (preLoadedDogNo == 2)
                {
                    // State 2 of mode 3 moves grass set B and adds a fog, and leaves the dogs
                    // untouched.
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    preLoadedGrass2_1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2_2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    // State 3 comes next and uses grass set A.
                    preLoadedDogNo = 3;
                    loadtree = false;
                }
                else
                {
                    // State 3 of mode 3 has the same layout with grass set A.
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    preLoadedGrass1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    // Returns to 2, keeping states 2 and 3 alternating.
                    preLoadedDogNo = 2;
                    loadtree = false;
                }

            }
            else if (prefabno == 4)
            {

                // Mode 4 handles the sixteen Zombie copies with the same three-state cycle as
                // modes 2 and 3.
                if (preLoadedMaleZombieNo == 1)
                {

                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    preLoadedGrass1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);

                    // Male1 to Male4, Male6 and Male7 are offset from this object's position, and
                    // Male5 and Male8 from throwPosForword. Male6 reuses Male4's spans and Male7
                    // reuses Male2's, so each pair can land in the same area.
                    preLoadedMale1.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(0f, 30f), 0, transform.position.z + UnityEngine.Random.Range(24f, 35f));
                    preLoadedMale2.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(5f, 25f), 0, transform.position.z + UnityEngine.Random.Range(20f, 45f));
                    preLoadedMale3.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(10f, 20f), 0, transform.position.z + UnityEngine.Random.Range(30f, 40f));
                    preLoadedMale4.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(0f, 10f), 0, transform.position.z + UnityEngine.Random.Range(15f, 30f));
                    preLoadedMale5.transform.position = new Vector3(throwPosForword.x + UnityEngine.Random.Range(0f, 15f), 0, throwPosForword.z + UnityEngine.Random.Range(35f, 55f));
                    preLoadedMale6.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(0f, 10f), 0, transform.position.z + UnityEngine.Random.Range(15f, 30f));
                    preLoadedMale7.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(5f, 25f), 0, transform.position.z + UnityEngine.Random.Range(20f, 45f));
                    preLoadedMale8.transform.position = new Vector3(throwPosForword.x + UnityEngine.Random.Range(0f, 15f), 0, throwPosForword.z + UnityEngine.Random.Range(35f, 55f));

                    // The second Zombie set keeps the first set's x spans but mostly starts its z
                    // spans farther ahead, for example Male2_1 at 34 to 45 against Male1's 24 to
                    // 35.
                    preLoadedMale2_1.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(0f, 30f), 0, transform.position.z + UnityEngine.Random.Range(34f, 45f));
                    preLoadedMale2_2.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(5f, 25f), 0, transform.position.z + UnityEngine.Random.Range(30f, 45f));
                    preLoadedMale2_3.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(10f, 20f), 0, transform.position.z + UnityEngine.Random.Range(40f, 45f));
                    preLoadedMale2_4.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(0f, 10f), 0, transform.position.z + UnityEngine.Random.Range(35f, 40f));
                    preLoadedMale2_5.transform.position = new Vector3(throwPosForword.x + UnityEngine.Random.Range(0f, 15f), 0, throwPosForword.z + UnityEngine.Random.Range(45f, 55f));
                    preLoadedMale2_6.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(0f, 10f), 0, transform.position.z + UnityEngine.Random.Range(35f, 50f));
                    preLoadedMale2_7.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(5f, 25f), 0, transform.position.z + UnityEngine.Random.Range(40f, 45f));
                    preLoadedMale2_8.transform.position = new Vector3(throwPosForword.x + UnityEngine.Random.Range(0f, 15f), 0, throwPosForword.z + UnityEngine.Random.Range(35f, 55f));

                    // Later mode 4 requests move only grass, so the Zombies stay here unless mode
                    // 5 moves the first set.
                    preLoadedMaleZombieNo = 2;
                    loadtree = false;
                }
                else if (preLoadedMaleZombieNo == 2)
                {
                    // State 2 of mode 4 moves grass set B and adds a fog.
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    preLoadedGrass2_1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2_2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    // State 3 follows and uses grass set A.
                    preLoadedMaleZombieNo = 3;
                    loadtree = false;
                }
                else
                {
                    // State 3 of mode 4 has the same layout with grass set A.
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    preLoadedGrass1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    // Returns to 2, so state 1 of this mode does not repeat.
                    preLoadedMaleZombieNo = 2;
                    loadtree = false;
                }

            }
            else if (prefabno == 5)
            {

                GameObject one;
                GameObject two;
                int rand4, rand5;
                rand4 = UnityEngine.Random.Range(1, 3);
                rand5 = UnityEngine.Random.Range(1, 3);

                if (rand4 == 1)
                {
                    one = dog;
                }
                else
                {
                    one = Zombie;
                }
                if (rand5 == 1)
                {
                    two = Zombie;
                }
                else
                {
                    two = dog;
                }

                // Mode 5 has its own counter, so its full layout runs on its first request even if
                // modes 2, 3 or 4 have already run.
                if (preLoadedMaleDogNo == 1)
                {

                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    // The grass and fog offsets are the same as in every other mode.
                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    preLoadedGrass1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);

                    int rand1, rand2;
                    rand1 = UnityEngine.Random.Range(1, 3);
                    rand2 = UnityEngine.Random.Range(1, 3);

                    // These are the same tree spans as in mode 2, state 1, applied to the same
                    // tree objects, so they replace any layout mode 2 made.
                    preLoadedTree1.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-30f, 30f), 5.47f, transform.position.z + UnityEngine.Random.Range(35f, 50f));
                    preLoadedTree2.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(3f, 35f), 5.47f, transform.position.z + UnityEngine.Random.Range(30f, 50f));
                    preLoadedTree3.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-26f, 28f), 5.47f, transform.position.z + UnityEngine.Random.Range(35f, 60f));
                    preLoadedTree4.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-19f, 30f), 5.47f, transform.position.z + UnityEngine.Random.Range(25f, 60f));
                    preLoadedTree5.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-25f, 15f), 5.47f, transform.position.z + UnityEngine.Random.Range(30f, 60f));
                    preLoadedTree6.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-5f, 25f), 5.47f, transform.position.z + UnityEngine.Random.Range(45f, 55f));
                    preLoadedTree7.transform.position = new Vector3(throwPosForword.x - UnityEngine.Random.Range(-15f, 25f), 5, throwPosForword.z + UnityEngine.Random.Range(30f, 65f));
                    preLoadedTree8.transform.position = new Vector3(throwPosForword.x - UnityEngine.Random.Range(-10f, 20f), 5, throwPosForword.z + UnityEngine.Random.Range(35f, 55f));

                    // The second tree set also uses the spans from mode 2, state 1.
                    preLoadedTree2_1.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-20f, 10f), 5.47f, transform.position.z + UnityEngine.Random.Range(45f, 70f));
                    preLoadedTree2_2.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(-3f, 25f), 5.47f, transform.position.z + UnityEngine.Random.Range(40f, 70f));
                    preLoadedTree2_3.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-26f, 28f), 5.47f, transform.position.z + UnityEngine.Random.Range(45f, 80f));
                    preLoadedTree2_4.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-15f, 30f), 5.47f, transform.position.z + UnityEngine.Random.Range(45f, 80f));
                    preLoadedTree2_5.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-35f, 15f), 5.47f, transform.position.z + UnityEngine.Random.Range(50f, 80f));
                    preLoadedTree2_6.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-25f, 25f), 5.47f, transform.position.z + UnityEngine.Random.Range(55f, 85f));
                    preLoadedTree2_7.transform.position = new Vector3(throwPosForword.x - UnityEngine.Random.Range(5f, 25f), 5, throwPosForword.z + UnityEngine.Random.Range(50f, 85f));
                    preLoadedTree2_8.transform.position = new Vector3(throwPosForword.x - UnityEngine.Random.Range(-30f, 20f), 5, throwPosForword.z + UnityEngine.Random.Range(45f, 75f));

                    // The first Zombie set uses the same spans as in mode 4, state 1, which
                    // overwrites any layout mode 4 made.
                    preLoadedMale1.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(0f, 30f), 0, transform.position.z + UnityEngine.Random.Range(24f, 35f));
                    preLoadedMale2.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(5f, 25f), 0, transform.position.z + UnityEngine.Random.Range(20f, 45f));
                    preLoadedMale3.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(10f, 20f), 0, transform.position.z + UnityEngine.Random.Range(30f, 40f));
                    preLoadedMale4.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(0f, 10f), 0, transform.position.z + UnityEngine.Random.Range(15f, 30f));
                    preLoadedMale5.transform.position = new Vector3(throwPosForword.x + UnityEngine.Random.Range(0f, 15f), 0, throwPosForword.z + UnityEngine.Random.Range(35f, 55f));
                    preLoadedMale6.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(0f, 10f), 0, transform.position.z + UnityEngine.Random.Range(15f, 30f));
                    preLoadedMale7.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(5f, 25f), 0, transform.position.z + UnityEngine.Random.Range(20f, 45f));
                    preLoadedMale8.transform.position = new Vector3(throwPosForword.x + UnityEngine.Random.Range(0f, 15f), 0, throwPosForword.z + UnityEngine.Random.Range(35f, 55f));

                    // Dog2_1 to Dog2_5 take the spans of Male1 to Male5, so each pair shares an
                    // area; for example, Dog2_1 and Male1 both get 0 to 30 on x and 24 to 35 on z.
                    // The first dog set and the second Zombie set do not move in this mode.
                    preLoadedDog2_1.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(0f, 30f), 0, transform.position.z + UnityEngine.Random.Range(24f, 35f));
                    preLoadedDog2_2.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(5f, 25f), 0, transform.position.z + UnityEngine.Random.Range(20f, 45f));
                    preLoadedDog2_3.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(10f, 20f), 0, transform.position.z + UnityEngine.Random.Range(30f, 40f));
                    preLoadedDog2_4.transform.position = new Vector3(transform.position.x - UnityEngine.Random.Range(0f, 10f), 0, transform.position.z + UnityEngine.Random.Range(15f, 30f));
                    // Dog2_5 to Dog2_8 all use the throwPosForword span of 0 to 15 on x and 35 to
                    // 55 on z.
                    preLoadedDog2_5.transform.position = new Vector3(throwPosForword.x + UnityEngine.Random.Range(0f, 15f), 0, throwPosForword.z + UnityEngine.Random.Range(35f, 55f));
                    preLoadedDog2_6.transform.position = new Vector3(throwPosForword.x + UnityEngine.Random.Range(0f, 15f), 0, throwPosForword.z + UnityEngine.Random.Range(35f, 55f));
                    preLoadedDog2_7.transform.position = new Vector3(throwPosForword.x + UnityEngine.Random.Range(0f, 15f), 0, throwPosForword.z + UnityEngine.Random.Range(35f, 55f));
                    preLoadedDog2_8.transform.position = new Vector3(throwPosForword.x + UnityEngine.Random.Range(0f, 15f), 0, throwPosForword.z + UnityEngine.Random.Range(35f, 55f));

                    // Later mode 5 requests move grass only, so these trees, Zombies and dogs stay
                    // put unless modes 2, 3 or 4 place them again.
                    preLoadedMaleDogNo = 2;
                    loadtree = false;
                }
                else if (preLoadedMaleDogNo == 2)
                {
                    // State 2 of mode 5 moves grass set B and adds a fog.
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    preLoadedGrass2_1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2_2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    // State 3 follows and uses grass set A.
                    preLoadedMaleDogNo = 3;
                    loadtree = false;
                }
                else
                {
                    // State 3 of mode 5 has the same layout with grass set A.
                    Instantiate(fog, new Vector3(throwPosForword.x, 0, throwPosForword.z + 30), Quaternion.Euler(90, 180, 0));

                    preLoadedGrassLoader.transform.position = new Vector3(throwPosForword.x, 0, throwPosForword.z + 5);
                    preLoadedGrass1.transform.position = new Vector3(throwPosForword.x, -2.227601f, throwPosForword.z + 15);
                    preLoadedGrass2.transform.position = new Vector3(throwPosForword.x, 0.45f, throwPosForword.z + 20);
                    // Returns to 2, so the mixed layout of state 1 happens only once per Start.
                    preLoadedMaleDogNo = 2;
                    loadtree = false;
                }

            }
        }
    }
}
