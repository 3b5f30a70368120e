using System;

namespace OBRETIX
{
    /// <summary>
    /// The site built in the first scene; serializable so that PlayerData can store it under
    /// "WebData".
    /// </summary>
    [Serializable]
    public sealed class WebData
    {
        public byte Figure;
        public byte Shape;
        public byte FigureColor;
        public byte ShapeColor;
        public string Domain;
        public string Name;
    }
}
