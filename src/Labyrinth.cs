/*
 * Builds an 8 by 8 maze model and computes flood-fill distances from its four center cells.
 * instantiate must run first: it creates arrayBoard, fills listOfCells with one Cell per position
 * and sets the center fields. instantiateMaze only places one cube per position in the scene.
 * floodFill then resets arrayBoard and spreads distances outward through open walls. It reads wall
 * flags from the cells in listOfCells, which getCellAt and setCellAt find by a linear search on
 * coordinates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Labyrinth : MonoBehaviour
{
    public const int SIZE = 8;
    /// <summary>
    /// Flood distances indexed [x, y]: 0 at the centers and -1 for cells not yet reached.
    /// </summary>
    public int[,] arrayBoard; 
    /// <summary>
    /// Holds SIZE * SIZE cells, added with x in the outer loop and y in the inner loop, so (2, 5)
    /// sits at index 2 * 8 + 5 = 21.
    /// </summary>
    public List<Cell> listOfCells;
    public Cell center1, center2, center3, center4;

    public void instantiate(){
        this.arrayBoard = new int[SIZE, SIZE];
        this.listOfCells = new List<Cell>();
        for(int i = 0; i < SIZE; i++){
            for(int j = 0; j < SIZE; j++){
                this.arrayBoard[i, j] = -1;

                // Cria uma nova célula pra cada posicao da array do labirinto
                listOfCells.Add(new Cell(i, j));
            }
        }
        defineCenter();
    }

    public void instantiateMaze(){
        GameObject cubePrefab = Resources.Load<GameObject>("Cube");

        GameObject gameBoard = new GameObject();
        gameBoard.name = "Game Board";

        for(int j = 0; j < SIZE; j++){
            for(int i = 0; i < SIZE; i++){
                // j is used as world x and i as world y. Both loops cover 0..SIZE-1, so each grid
                // position (x, y) gets one cube at (x, y, 0).
                GameObject cube = Instantiate(cubePrefab, new Vector3(j, i, 0), Quaternion.identity);
                cube.transform.parent = gameBoard.transform;
            }
        }
    }

    public void floodFill(){
        // Zera a array de caminho pro flood
        emptyArray();

        // Cria uma fila para guardar as celulas a serem expandidas
        Queue<Cell> queue = new Queue<Cell>();

        int counter = 0;

        // The center fields are separate Cell objects with their own empty walls. Looking up the
        // list cells makes the fill use the walls stored in listOfCells.
        Cell center1 = getCellAt(this.center1.x, this.center1.y);
        Cell center2 = getCellAt(this.center2.x, this.center2.y);
        Cell center3 = getCellAt(this.center3.x, this.center3.y);
        Cell center4 = getCellAt(this.center4.x, this.center4.y);


        // Enfila o destino final
        queue.Enqueue(center1);
        queue.Enqueue(center2);
        queue.Enqueue(center3);
        queue.Enqueue(center4);

        // Coloca na aray de caminhos o valor 0 nas celulas de destino
        arrayBoard[center1.x, center1.y] = counter;
        arrayBoard[center2.x, center2.y] = counter;
        arrayBoard[center3.x, center3.y] = counter;
        arrayBoard[center4.x, center4.y] = counter;

        // Breadth-first fill. A neighbour is marked before it is enqueued, so each cell enters the
        // queue once and keeps the smallest distance. For example, if (3,3) has no LEFT wall, then
        // (2,3) gets 1, and an open neighbour of (2,3) gets 2.
        while(queue.Count != 0){
            Cell cell = queue.Dequeue();
            
            if(this.arrayBoard[cell.x, cell.y] != -1){
                counter = this.arrayBoard[cell.x, cell.y];

                // Pra cada celula, ver as 4 adjacentes: se estiver com -1 e sem parede, coloca counter + 1 e enfileira ela
                if( (cell.x + 1 < SIZE) && arrayBoard[cell.x + 1, cell.y] == -1 && cell.walls[(int) Cell.wall.RIGHT] == false){
                    arrayBoard[cell.x + 1, cell.y] = counter + 1;
                    queue.Enqueue(getCellAt(cell.x + 1, cell.y));
                }
                if( (cell.y + 1 < SIZE) && arrayBoard[cell.x, cell.y + 1] == -1 && cell.walls[(int) Cell.wall.UP] == false){
                    arrayBoard[cell.x, cell.y + 1] = counter + 1;
                    queue.Enqueue(getCellAt(cell.x, cell.y + 1));
                }
                if( (cell.x - 1 >= 0) && arrayBoard[cell.x - 1, cell.y] == -1 && cell.walls[(int) Cell.wall.LEFT] == false){
                    arrayBoard[cell.x - 1, cell.y] = counter + 1;
                    queue.Enqueue(getCellAt(cell.x - 1, cell.y));
                }
                if( (cell.y - 1 >= 0) && arrayBoard[cell.x, cell.y - 1] == -1 && cell.walls[(int) Cell.wall.DOWN] == false){
                    arrayBoard[cell.x, cell.y - 1] = counter + 1;
                    queue.Enqueue(getCellAt(cell.x, cell.y - 1));
                }
            }
        }
    }

    // Zera a array de caminhos do flood
    private void emptyArray(){
        for(int i = 0; i < SIZE; i++){
            for(int j = 0; j < SIZE; j++){
                this.arrayBoard[i, j] = -1;
            }
        }
    }

    // Retorna a cell que esta na posicao x, y
    public Cell getCellAt(int x, int y){
        // Scans all cells and keeps the last match. Coordinates outside the grid return null.
        Cell cell = null;
        for(int i = 0; i < this.listOfCells.Count; i++){
            if(this.listOfCells[i].Equals(new Cell(x, y )) ){
                cell = this.listOfCells[i];
            }
        }

        return cell;
    }

    // Substitui uma cell pela outra na lita de cells da aray do labirinto
    public void setCellAt(int x, int y, Cell cell){
        // If no cell has these coordinates, the list is left unchanged.
        int index = -1;
        for(int i = 0; i < this.listOfCells.Count; i++){
            if(this.listOfCells[i].x == x && this.listOfCells[i].y == y ){
                index = i;
            }
        }

        if(index >= 0){
            this.listOfCells[index] = cell;
        }
    }

    // Define as 4 celulas no centro da array, serao as finalizadoras
    private void defineCenter(){
        // For SIZE 8, indexes 3 and 4 are the two middle rows and columns, which gives a 2x2 goal
        // block.
        int centerDown = 3;
        int centerUp = 4;
        this.center1 = new Cell(centerDown, centerDown);
        this.center2 = new Cell(centerDown, centerUp);
        this.center3 = new Cell(centerUp, centerDown);
        this.center4 = new Cell(centerUp, centerUp);
    }

    public int getSize(){
        return SIZE;
    }

    private void printCellWalls(int x, int y){
        Cell cell = getCellAt(x, y);

        Debug.Log("Cell at: (" + cell.x + ", " + cell.y + ") " + "Upper Wall = " + cell.walls[(int) Cell.wall.UP]);
        Debug.Log("Cell at: (" + cell.x + ", " + cell.y + ") " + "Right Wall = " + cell.walls[(int) Cell.wall.RIGHT]);
        Debug.Log("Cell at: (" + cell.x + ", " + cell.y + ") " + "Left Wall = " + cell.walls[(int) Cell.wall.LEFT]);
        Debug.Log("Cell at: (" + cell.x + ", " + cell.y + ") " + "Lower Wall = " + cell.walls[(int) Cell.wall.DOWN]);
    }
}
