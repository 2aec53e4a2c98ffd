using System;
using System.IO;
using UnityEngine;

// Plays the maze drawn in the file args[0] for up to 60 s.
public static class Program
{
    public static void Main(string[] args){
        Scene.Load(File.ReadAllLines(args[0]));
        float seconds = Player.Run(60);
        Robot robot = UnityEngine.Object.FindObjectOfType<Robot>();
        Console.WriteLine("Robot stopped at (" + robot.posX + ", " + robot.posY + ") after " + seconds + " s");
    }
}
