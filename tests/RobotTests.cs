using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in holds one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RobotTests
{
    // An open board, its outer edges walled or not, with each mark (line, column, text) drawn on it.
    static string[] drawing(bool edges, params (int line, int column, string text)[] marks){
        string[] lines = new string[17];
        for(int i = 0; i < 17; i++){
            string cells = i % 2 == 1 ? "    " : (edges && i % 16 == 0) ? "+---" : "+   ";
            lines[i] = string.Concat(Enumerable.Repeat(cells, 8)) + cells[0];
            if(edges && i % 2 == 1){
                lines[i] = "|" + lines[i].Substring(1, 31) + "|";
            }
        }
        foreach((int line, int column, string text) in marks){
            lines[line] = lines[line].Remove(column, text.Length).Insert(column, text);
        }
        return lines;
    }

    // Plays the loaded scene and returns what it logged.
    static string play(float seconds, out float played){
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        try{
            played = Player.Run(seconds);
        }
        finally{
            Console.SetOut(console);
        }
        return log.ToString();
    }

    static Robot robot => UnityEngine.Object.FindObjectOfType<Robot>();

    static void assertOnCentre(){
        Assert.Contains(robot.posX, new float[]{ 3, 4 });
        Assert.Contains(robot.posY, new float[]{ 3, 4 });
    }

    [Fact]
    public void PlaysTheSampleMazeToTheCentre(){
        Scene.Load(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "mazes", "sample.txt")));
        string log = play(60, out float played);

        Assert.StartsWith("Robot pos: (0, 0)" + Environment.NewLine + "6 5 4 3 3 4 5 6 " + Environment.NewLine, log);
        Assert.True(played < 30, "played " + played + " s");
        assertOnCentre();
    }

    [Fact]
    public void FirstStepHonoursTheStartCellsWalls(){
        // (0,0) walled on the north; its east is open
        Scene.Load(drawing(true, (14, 1, "---")));
        play(0.3f, out _);

        Assert.Equal((1f, 0f), (robot.posX, robot.posY));
    }

    [Fact]
    public void StartLaysTheGameBoard(){
        Scene.Load(drawing(true));
        play(0.02f, out _);

        GameObject board = Player.objects.Find(gameObject => gameObject.name == "Game Board");
        List<GameObject> cubes = Player.objects.FindAll(gameObject => gameObject.name == "Cube(Clone)");
        HashSet<(float, float, float)> places = new HashSet<(float, float, float)>();
        foreach(GameObject cube in cubes){
            Assert.Same(board.transform, cube.transform.parent);
            places.Add((cube.transform.position.x, cube.transform.position.y, cube.transform.position.z));
        }
        Assert.Equal(64, cubes.Count);
        for(int x = 0; x < 8; x++){
            for(int y = 0; y < 8; y++){
                Assert.Contains((x, y, 0f), places);
            }
        }
    }

    [Fact]
    public void ReadWallsSeesOnlyTheAdjacentWalls(){
        // (0,0) walled on the east and south, and (0,1) on the north, a cell further up
        Scene.Load(drawing(false, (15, 4, "|"), (16, 1, "---"), (12, 1, "---")));

        Assert.Equal(new[]{ true, false, false, true }, robot.readWalls());
    }

    [Fact]
    public void MoveTowardsGlidesToTheCellAndStops(){
        Scene.Load(drawing(true));
        Player.objects.RemoveAll(gameObject => gameObject.name == "Manager");
        // A second call before arrival must not make the robot faster
        robot.moveTowards(2, 0);
        robot.moveTowards(2, 0);
        play(0.2f, out _);
        Assert.Equal(1f, robot.transform.position.x);
        play(10, out float played);

        Assert.True(robot.transform.position == new Vector3(2, 0, -1));
        Assert.True(played < 1, "played " + played + " s");
    }

    [Fact]
    public void FloodFillGoesRoundWallsAndLeavesClosedCells(){
        Labyrinth lab = new Labyrinth();
        lab.instantiate();
        // A wall between (3,3) and (3,2), and (0,0) closed off from its two neighbours
        lab.getCellAt(3, 3).walls[(int) Cell.wall.DOWN] = true;
        lab.getCellAt(1, 0).walls[(int) Cell.wall.LEFT] = true;
        lab.getCellAt(0, 1).walls[(int) Cell.wall.DOWN] = true;
        lab.floodFill();

        Assert.Equal(2, lab.arrayBoard[3, 2]);
        Assert.Equal(-1, lab.arrayBoard[0, 0]);
        Assert.Equal(5, lab.arrayBoard[1, 0]);
    }

    [Fact]
    public void SensedWallIsRecordedOnBothCells(){
        // A wall between (3,2) and (3,3)
        Scene.Load(drawing(true, (10, 13, "---")));
        robot.transform.position = new Vector3(3, 2, -1);
        string[] log = play(0.3f, out _).Split(Environment.NewLine);

        // The second board follows the start log, the first board and the sensing log; y = 2 is its
        // sixth row.
        Assert.Equal("Forward hit", log[9]);
        Assert.Equal("2", log[10 + 5].Split(' ')[3]);
    }

    [Fact]
    public void OpenEdgesKeepTheRobotOnTheGrid(){
        Scene.Load(drawing(false, (15, 4, "|"), (12, 1, "---")));
        play(60, out float played);

        Assert.True(played < 30, "played " + played + " s");
        assertOnCentre();
    }
}
