using System;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Example
{
    /// <summary>
    /// The start: builds what lives across scenes, registers every scene's builder, loads Home and
    /// hands over to the player loop, which reads one command a line from standard input.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Game.Setup();
            SceneManager.LoadScene("Home");
            Player.Run(Console.In);
        }
    }

    public static class Game
    {
        /// <summary>
        /// Clears the world, then builds the objects that live across scenes and registers the
        /// scene builders. Tests call this too.
        /// </summary>
        public static void Setup()
        {
            Player.Reset();
            Content.Create();
            Menus.Register();
            Fight.Register();
            Campaign.Register();
            Boss.Register();
        }
    }
}
