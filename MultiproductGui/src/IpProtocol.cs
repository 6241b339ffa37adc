/*
 * Names the two transport protocols a connection can use.
 */
namespace MultiproductGui
{
    public enum IpProtocol
    {
        TCP,
        UDP
    }
}
