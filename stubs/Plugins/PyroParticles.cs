// Particle plug-in placeholder (not the real plug-in): One.cs names the namespace and uses nothing from it.
namespace DigitalRuby.PyroParticles
{
    static class Placeholder { }
}
