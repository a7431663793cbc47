/*
 * Declares an empty FileSlide subclass with only a parameterless constructor.
 */
using BeamerApp.Core;
using BeamerApp.Core.API.Models;

namespace BeamerApp.Entities
{
    public class PowerpointSlide : FileSlide
    {
        public PowerpointSlide()
        {
        }
    }
}
