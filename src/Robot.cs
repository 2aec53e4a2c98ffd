using UnityEngine;

public class Robot : MonoBehaviour
{
    /// <summary>
    /// This is the ray length in world units. Maze cubes sit one unit apart, so a ray reaches only
    /// the boundary with the adjacent cell.
    /// </summary>
    public float maxDistance =1;
    public float velocity = 1;
    public float posX, posY;
    public Vector3 destiny;


    // Start is called before the first frame update
    void Start()
    {
        this.posX = transform.position.x;
        this.posY = transform.position.y;

        Debug.Log("Robot pos: (" + posX + ", " + posY + ")");

    }

    // Funcao que raycasta e captura as paredes, retornado um array de bool
    public bool[] readWalls(){
        // The indices follow Cell.wall: 0 right, 1 left, 2 up, 3 down. The board lies in the x-y
        // plane, so "forward" is transform.up.
        bool[] wall = new bool[4];
        RaycastHit hit;

        if (Physics.Raycast(transform.position, transform.up, out hit, maxDistance)){
            Debug.Log("Forward hit");
            wall[(int) Cell.wall.UP] = true;
        }

        if (Physics.Raycast(transform.position, transform.right, out hit, maxDistance)){
            Debug.Log("Right hit");
            wall[(int) Cell.wall.RIGHT] = true;
        }

        if (Physics.Raycast(transform.position, -transform.right, out hit, maxDistance)){
            Debug.Log("Left hit");
            wall[(int) Cell.wall.LEFT] = true;
        }

        if (Physics.Raycast(transform.position, -transform.up, out hit, maxDistance)){
            Debug.Log("Down hit");
            wall[(int) Cell.wall.DOWN] = true;
        }

        return wall;
    }

    // Funcao que movimenta o robo em uma direcao passada
    public void moveTowards(int x, int y){
        // z is kept, so movement stays in the board plane. translate then advances velocity units
        // every 0.2 s. A move still under way is cancelled first, so its invoke doesn't stack.
        this.destiny = new Vector3(x, y, transform.position.z);
        CancelInvoke();
        InvokeRepeating("translate", 0.2f, 0.2f);
    }

    // Funcao que movimenta o robo pro destino atual
    public void translate(){
        // Move towards
        transform.position = Vector3.MoveTowards(
            transform.position,
            destiny,
            this.velocity
        );

        // Para quando chega no destino
        if(transform.position == destiny){
            // CancelInvoke with no arguments stops every repeating invoke on this component.
            CancelInvoke();
        }
    }

    /// <summary>
    /// This jumps straight to the cell and updates posX and posY, which Manager reads as grid
    /// coordinates.
    /// </summary>
    public void moveTo(int x, int y){
        this.transform.position = new Vector3(x, y, transform.position.z);
        posX = x;
        posY = y;
    }

    // Update is called once per frame
    void Update()
    {
        Debug.DrawRay(transform.position, transform.up, Color.red);
        Debug.DrawRay(transform.position, -transform.up, Color.red);
        Debug.DrawRay(transform.position, transform.right, Color.red);
        Debug.DrawRay(transform.position, -transform.right, Color.red);
    }
}
