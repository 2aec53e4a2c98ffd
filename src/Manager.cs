using UnityEngine;

public class Manager : MonoBehaviour
{
    Labyrinth lab;
    Robot rob;
    bool[] goals;

    void Start()
    {
        // The order matters because cells and centres must exist before floodFill. The first fill
        // has no walls, so it gives plain grid distance to the centre block, e.g. (0,0) gets 6.
        this.lab = new Labyrinth();
        this.rob = FindObjectOfType<Robot>();
        lab.instantiate();
        lab.instantiateMaze();
        this.goals = new bool[4];
        this.lab.floodFill();
        printLabirynth();
        startRobot();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The top row (y = SIZE - 1) is printed first, so the log reads like the board with y pointing
    /// up.
    /// </summary>
    private void printLabirynth(){
        for(int i = 0; i < lab.getSize(); i++){
            string line = "";
            for(int j = 0; j < lab.getSize(); j++){
                line += lab.arrayBoard[j, lab.getSize() - i - 1] + " ";
            }
            Debug.Log(line);
        }
    }

    private void startRobot(){
        // This calls moveRobot by name after 0.2 s and then every 0.5 s until CancelInvoke.
        InvokeRepeating("moveRobot", 0.2f, 0.5f);
    }

    /// <summary>
    /// The goal is checked before moving, so the robot stops on the tick after it reaches any
    /// centre cell.
    /// </summary>
    private void moveRobot(){
        // Se o robo chegou em uma das celulas finais, ele para
        if(rob.posX == lab.center1.x && rob.posY == lab.center1.y){
            this.goals[0] = true;
        }
        if(rob.posX == lab.center2.x && rob.posY == lab.center2.y){
            this.goals[1] = true;
        }
        if(rob.posX == lab.center3.x && rob.posY == lab.center3.y){
            this.goals[2] = true;
        }
        if(rob.posX == lab.center4.x && rob.posY == lab.center4.y){
            this.goals[3] = true;
        }

        if(goals[0] || goals[1] || goals[2] || goals[3] ){
            CancelInvoke();
        }
        else{
            // Walls are read at the current cell and the fill is redone before the robot moves, so
            // each step uses the walls around the cell it leaves.
            updateLabiryinth();
            updateRobotPosition();
        }
    }

    // Atualiza o labirinto dependendo dos valores captados pelos raycast
    private void updateLabiryinth(){
        int robotX = (int) rob.posX;
        int robotY = (int) rob.posY;

        // The indices follow Cell.wall: 0 right, 1 left, 2 up, 3 down.
        bool[] walls = this.rob.readWalls();
        updateCell(robotX, robotY, walls);

        // A sensed wall is mirrored onto the neighbour only when the wall exists and that
        // neighbour lies on the grid.
        if(walls[(int) Cell.wall.UP] == true && (robotY + 1 < lab.getSize())){
            updateAdjacentCell((int) Cell.wall.UP, robotX, robotY, walls);
        }

        if(walls[(int) Cell.wall.DOWN] == true && (robotY - 1 >= 0)){
            updateAdjacentCell((int) Cell.wall.DOWN, robotX, robotY, walls);
        }

        if(walls[(int) Cell.wall.RIGHT] == true && (robotX + 1 < lab.getSize())){
            updateAdjacentCell((int) Cell.wall.RIGHT, robotX, robotY, walls);
        }

        if(walls[(int) Cell.wall.LEFT] == true && (robotX - 1 >= 0)){
            updateAdjacentCell((int) Cell.wall.LEFT, robotX, robotY, walls);
        }

        this.lab.floodFill();
        printLabirynth();
    }

    // Atualiza a posicao do robo no tabuleiro
    private void updateRobotPosition(){
        int[,] arrayPath = this.lab.arrayBoard;

        float robotX = this.rob.posX;
        float robotY = this.rob.posY;

        float lowerNumberX = robotX; 
        float lowerNumberY = robotY; 
        // The start value is larger than any flood distance on an 8×8 grid. The neighbours are
        // checked up, right, down, left, and strict < keeps the first one on a tie. If every side
        // is walled, the robot stays put.
        int lowerNumber = 9999; 

        // Ve o valor na celula de cima do robo, se for a com menor valor do flood, atualiza
        if((robotY + 1 < lab.getSize()) && (lab.getCellAt((int) robotX, (int) robotY).walls[(int) Cell.wall.UP] == false)){
            if(arrayPath[(int) robotX, (int) robotY + 1 ] < lowerNumber){
                lowerNumber = arrayPath[(int) robotX, (int) robotY + 1 ];
                lowerNumberX = robotX; 
                lowerNumberY = robotY + 1; 
            }
        }
        // Ve o valor na celula da direita do robo, se for a com menor valor do flood, atualiza
        if((robotX + 1 < lab.getSize()) && lab.getCellAt((int) robotX, (int) robotY).walls[(int) Cell.wall.RIGHT] == false){
            if(arrayPath[(int)robotX + 1 , (int) robotY ] < lowerNumber){
                lowerNumber = arrayPath[(int)robotX + 1, (int)robotY ];
                lowerNumberX = robotX + 1; 
                lowerNumberY = robotY; 
            }
        }
        // Ve o valor na celula de baixo do robo, se for a com menor valor do flood, atualiza
        if((robotY - 1 >= 0) && lab.getCellAt((int) robotX, (int) robotY).walls[(int) Cell.wall.DOWN] == false){
            if(arrayPath[(int) robotX, (int) robotY - 1 ] < lowerNumber){
                lowerNumber = arrayPath[(int) robotX, (int) robotY - 1 ];
                lowerNumberX = robotX; 
                lowerNumberY = robotY - 1; 
            }
        }
        // Ve o valor na celula esquerda do robo, se for a com menor valor do flood, atualiza
        if((robotX - 1 >= 0) && lab.getCellAt((int) robotX, (int) robotY).walls[(int) Cell.wall.LEFT] == false){
            if(arrayPath[(int)robotX - 1 , (int) robotY ] < lowerNumber){
                lowerNumber = arrayPath[(int)robotX - 1, (int)robotY ];
                lowerNumberX = robotX - 1; 
                lowerNumberY = robotY; 
            }
        }

        // Move o robo pra celula de menor flood
        this.rob.moveTo((int) lowerNumberX, (int) lowerNumberY);
    }

    // Funcao que atualiza as celulas a partir de qual parede foi captada
    private void updateAdjacentCell(int identifier, int x, int y, bool[] walls){
        // identifier is a readWalls index, and the neighbour gets the opposite side. For example,
        // a wall above (UP) becomes DOWN on the cell at y + 1.
        int row = x;
        int column = y;

        int wallDirection = -1;
        
        switch(identifier){
            case (int) Cell.wall.UP: 
                column = y + 1;
                wallDirection = (int) Cell.wall.DOWN;
            break;
            case (int) Cell.wall.RIGHT: 
                row = x + 1;
                wallDirection = (int) Cell.wall.LEFT;
            break;
            case (int) Cell.wall.DOWN: 
                column = y - 1;
                wallDirection = (int) Cell.wall.UP;
            break;
            case (int) Cell.wall.LEFT: 
                row = x - 1;
                wallDirection = (int) Cell.wall.RIGHT;
            break;
            default:

            break;
        }


        Cell adjacentCell = lab.getCellAt(row, column);
        adjacentCell.walls[wallDirection] = walls[identifier];

        lab.setCellAt(row, column, adjacentCell);

    }

    private void updateCell(int x, int y, bool[] walls){
        Cell currentCel = lab.getCellAt(x, y);
        // The sensed array itself becomes this cell's walls, replacing all four flags.
        currentCel.walls = walls;

        lab.setCellAt(x, y, currentCel);
    }

    private void printCellWalls(int x, int y){
        Cell cell = lab.getCellAt(x, y);

        Debug.Log("Cell at: (" + cell.x + ", " + cell.y + ") " + "Upper Wall = " + cell.walls[(int) Cell.wall.UP]);
        Debug.Log("Cell at: (" + cell.x + ", " + cell.y + ") " + "Right Wall = " + cell.walls[(int) Cell.wall.RIGHT]);
        Debug.Log("Cell at: (" + cell.x + ", " + cell.y + ") " + "Left Wall = " + cell.walls[(int) Cell.wall.LEFT]);
        Debug.Log("Cell at: (" + cell.x + ", " + cell.y + ") " + "Lower Wall = " + cell.walls[(int) Cell.wall.DOWN]);
    }
}
