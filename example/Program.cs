/*
 * Loads the built "words" asset from the Content folder and prints each line.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using TextListLib;

TextList words = new ContentManager(new GameServiceContainer(), "Content").Load<TextList>("words");
foreach (string line in words.TextData)
    Console.WriteLine(line);
