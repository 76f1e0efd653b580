/*
 * Memory bank kinds with explicit codes 0 to 7, where None is 0.
 */
namespace NetworkLayout
{
  public enum MemorybankType
  {
    None = 0,
    SubMemorybank = 1,
    Memorybank = 2,
    Standard = 3,
    Exception = 4,
    Bank16 = 5,
    Bank128 = 6,
    Virtual = 7,
  }
}
