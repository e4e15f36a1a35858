/*
 * Provides value equality, a matching hash code and == and != for subclasses.
 */
namespace MonitoringService.DataTransferObjects;

using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Compares by the values that GetAtomicValues yields, in their order.
/// </summary>
public abstract class ValueObject
{
    protected abstract IEnumerable<object> GetAtomicValues();

    public override bool Equals(object obj)
    {
        return obj != null && obj.GetType() == this.GetType() && this.GetAtomicValues().SequenceEqual(((ValueObject)obj).GetAtomicValues());
    }

    public override int GetHashCode()
    {
        // Folds the values from 17 as hash * 31 + value hash, with null as 0; e.g. values (1,
        // null) give (17*31+1)*31+0 = 16368.
        return this.GetAtomicValues().Aggregate(17, (hash, value) => (hash * 31) + (value?.GetHashCode() ?? 0));
    }

    public static bool operator ==(ValueObject left, ValueObject right)
    {
        // Two nulls are equal; a null on only one side is not.
        return left?.Equals(right) ?? right is null;
    }

    public static bool operator !=(ValueObject left, ValueObject right)
    {
        return !(left == right);
    }
}
