// Stand-in for the device's drive mount library: answers from standin.json.
namespace AKKA.Evlelix.MountDriveLibrary
{
    public class MountService
    {
        public string GetRecoveryPartitionId() => StandIn.Answer<string>(nameof(GetRecoveryPartitionId));
    }
}
