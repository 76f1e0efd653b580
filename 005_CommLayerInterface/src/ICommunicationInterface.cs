namespace CommLayerInterface
{
    public interface ICommunicationInterface
    {
        void SwitchPowerSupply(bool powerSupplyOn);
    }
}
