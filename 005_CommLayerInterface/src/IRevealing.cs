using NetworkLayout;

namespace CommLayerInterface
{
    public interface IRevealing
    {
        bool Reveal(NetworkNode node);
        bool SupportsRevealing(NetworkNode node);
    }
}
