/*
 * Models one maze square: grid coordinates plus four wall flags indexed by the wall enum. Two
 * cells count as equal when their coordinates match.
 */
using UnityEngine;

public class Cell : MonoBehaviour
{
    public int x, y;
    /// <summary>
    /// Indexed by (int) wall; true blocks passage on that side. The constructor starts all four
    /// open.
    /// </summary>
    public bool[] walls;

    public Cell(int _x, int _y){
        this.walls = new bool[4];
        this.x = _x;
        this.y = _y;
        for(int i = 0; i < 4; i++){
            this.walls[i] = false;
        }
    }

    public enum wall {
        RIGHT,
        LEFT,
        UP,
        DOWN
    }

    public bool Equals(Cell cell){
        if(this.x == cell.x && this.y == cell.y){
            return true;
        } 
        return false;
    }

    public string toString(){
        return ("(" + this.x + ", " + this.y + ")");
    }
}
