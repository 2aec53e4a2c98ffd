using UnityEngine;

// Does the scene's part: the walls of a maze drawing, the Robot on cell (0,0) and the Manager.
public static class Scene
{
    /// <summary>
    /// The drawing has 17 lines, from the north edge of row y = 7 down to the south edge of row
    /// y = 0. Cell (x, y) sits on line 2·(7−y)+1, columns 4x+1 to 4x+3; "---" above or below it and
    /// '|' on column 4x or 4x+4 are its walls.
    /// </summary>
    public static void Load(string[] lines){
        Player.Clear();
        for(int i = 0; i < 17; i++){
            for(int x = 0; x <= 8; x++){
                // Even lines hold horizontal edges, odd lines the vertical edges of one row
                if(i % 2 == 0 && x < 8 && lines[i].Length >= 4 * x + 4 && lines[i].Substring(4 * x + 1, 3) == "---"){
                    addWall(new Vector3(x, 7.5f - i / 2, -1), new Vector3(1, 0.1f, 1));
                }
                if(i % 2 == 1 && lines[i].Length > 4 * x && lines[i][4 * x] == '|'){
                    addWall(new Vector3(x - 0.5f, (15 - i) / 2, -1), new Vector3(0.1f, 1, 1));
                }
            }
        }

        GameObject robot = new GameObject("Robot");
        robot.transform.position = new Vector3(0, 0, -1);
        robot.AddComponent<Robot>();
        new GameObject("Manager").AddComponent<Manager>();
    }

    private static void addWall(Vector3 position, Vector3 size){
        GameObject wall = new GameObject("Wall");
        wall.transform.position = position;
        wall.AddComponent<BoxCollider>().size = size;
    }
}
