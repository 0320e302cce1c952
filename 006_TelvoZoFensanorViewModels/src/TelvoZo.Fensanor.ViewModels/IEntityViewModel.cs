using System;

namespace TelvoZo.Fensanor.ViewModels
{
    public interface IEntityViewModel
    {
        Object Entity { get; }
    }
}
