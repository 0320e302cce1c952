using System;

namespace TelvoZo.Fensanor.ViewModels
{
    public interface IWarningMessageViewModel
    {
        Boolean IsError { get; }

        String Message { get; }
    }
}
