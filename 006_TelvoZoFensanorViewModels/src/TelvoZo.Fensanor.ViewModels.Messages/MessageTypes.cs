using System;

namespace TelvoZo.Fensanor.ViewModels.Messages
{
    public static class MessageTypes
    {
        public const String ModelChanged = "ModelChanged";
        public const String SelectionChanged = "SelectionChanged";
    }
}
