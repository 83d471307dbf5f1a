/*
 * Four routines that work on a CpuContext of MIPS-style registers and a PSMemory view. Each keeps
 * the register conventions: it opens a 24-byte stack frame that holds RA (and S0 where used) and
 * restores it on exit. Each ends by passing the entity whose pointer sits in the global word at
 * 2147942400 - 15432 to DestroyEntity_no4, except one path of CollectSubweapon_no4, which
 * reconfigures that entity instead. Indirect calls read a function pointer from a fixed memory
 * word and go through Dispatcher.Call, with RA preloaded to the return address the callee expects.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
public static partial class SoTN_no4
{
    /// <summary>
    /// Takes an index in A0 and maps it through a halfword table into the global halfword at
    /// 2148073472 + 31740. If the stored value does not change, or the table at base + 8536 gives
    /// zero for the old value, the entity is destroyed. Otherwise the entity is given that table
    /// value and new fields.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectSubweapon_no4(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.SP -= 24u;
        /* SW    $s0, $0010($29) */ 
        a.WriteU32(c.SP + 16u, c.S0);
        /* MOVE  $s0, $4 */ 
        c.S0 = c.A0;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14372u);
        /* SW    $31, $0014($29) */ 
        a.WriteU32(c.SP + 20u, c.RA);
        /* ADDIU $4, $0, $067C */ 
        c.A0 = 1660u;
        c.RA = 2149380628u;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = 2148073472u;
        c.V1 += 31740u;
        c.S0 &= 65535u;
        // Only the low 16 bits of the argument count, doubled for halfword indexing; for example,
        // 0x10003 becomes 6.
        c.S0 <<= 1;
        c.A0 = a.ReadU16(c.V1);
        c.At = 2149056512u;
        c.At += c.S0;
        c.V0 = a.ReadU16(c.At + 8488u);
        // From here S0 is no longer the index; it holds a pointer whose fields at +6 and +20 are
        // read below.
        c.S0 = 2147942400u;
        c.S0 += 13272u;
        // The old halfword was already read into A0, so overwriting the global here still lets the
        // comparison see the previous value.
        a.WriteU32(c.V1, c.V0);
        c.V1 = c.A0 & 65535u;
        // Equal values force A0 to 1, so this path never destroys the entity; it writes 16 instead
        // of 96 to byte +109.
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 << 1;
            c.A0 = 1u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = 16u;
        }
        else
        {
            c.V0 = c.V1 << 1;
            c.At = 2149056512u;
            c.At += c.V0;
            c.A0 = a.ReadU16(c.At + 8536u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = 96u;
        }
        a.WriteU8(c.V1 + 109u, (byte)c.V0);
        // A zero table entry for the old value destroys the entity instead of reconfiguring it.
        if (c.A0 == 0u)
        {
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            c.RA = 2149380856u;
            DestroyEntity_no4(c, m);
        }
        else
        {
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            a.WriteU16(c.V1 + 48u, (ushort)c.A0);
            c.V0 = a.ReadU16(c.S0 + 6u);
            // 7 is passed to SetStep_no4 in A0.
            c.A0 = 7u;
            c.V0 += 12u;
            a.WriteU16(c.V1 + 6u, (ushort)c.V0);
            c.RA = 2149380772u;
            SetStep_no4(c, m);
            c.V0 = 4294770688u;
            c.A0 = 2147942400u;
            // The entity pointer is read again because SetStep_no4 may change A0.
            c.A0 = a.ReadU32(c.A0 - 15432u);
            // Gives 0xFFFD8000, since 4294770688 is 0xFFFD0000.
            c.V0 |= 32768u;
            a.WriteU32(c.A0 + 12u, c.V0);
            c.V0 = 5u;
            a.WriteU16(c.A0 + 86u, 0);
            a.WriteU16(c.A0 + 138u, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S0 + 20u);
            c.V0 = 1u;
            // A halfword of 1 at S0 + 20 selects 0x00020000 for entity +8; any other value selects
            // 0xFFFE0000.
            if (c.V1 == c.V0)
            {
                c.V0 = 131072u;
            }
            else
            {
                c.V0 = 4294836224u;
            }
            a.WriteU32(c.A0 + 8u, c.V0);
        }
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
    }

    /// <summary>
    /// Calls a routine with 1658, then branches on the global word at 2147745792 - 13920 before
    /// destroying the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectHeartVessel_no4(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 13920u);
        c.SP -= 24u;
        // When the word is zero, a second pointer call gets A0 = 5 and A1 = 16384. When it is
        // non-zero, 30 is added to a counter instead.
        if (c.V0 == 0) 
        {
            /* SW    $31, $0010($29) */ 
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            /* ADDIU $4, $0, $067A */ 
            c.A0 = 1658u;
            c.RA = 2149380984u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 5u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14264u);
            c.A1 = 16384u;
            c.RA = 2149381008u;
            Dispatcher.Call(c, m, c.V0);
        }
        else
        {
            /* SW    $31, $0010($29) */ 
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372u);
            /* ADDIU $4, $0, $067A */ 
            c.A0 = 1658u;
            c.RA = 2149380916u;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 2148073472u;
            c.V1 += 31656u;
            c.V0 = a.ReadU32(c.V1);
            c.A0 = 2148073472u;
            c.A0 = a.ReadU32(c.A0 + 31660u);
            c.V0 += 30u;
            a.WriteU32(c.V1, c.V0);
            // The signed comparison caps the counter at the word that follows it; for example, 95
            // + 30 = 125 against a cap of 100 stores 100.
            c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                a.WriteU32(c.V1, c.A0);
            }
        }
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.RA = 2149381024u;
        DestroyEntity_no4(c, m);
        /* LW    $31, $0010($29) */ 
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
        return;
    }

    /// <summary>
    /// Same sequence as the zero branch of CollectHeartVessel_no4, but A1 = 32768.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectLifeVessel_no4(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.SP -= 24u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14372u);
        /* SW    $31, $0010($29) */ 
        a.WriteU32(c.SP + 16u, c.RA);
        /* ADDIU $4, $0, $067A */ 
        c.A0 = 1658u;
        c.RA = 2149381064u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 5u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14264u);
        c.A1 = 32768u;
        c.RA = 2149381088u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.RA = 2149381104u;
        DestroyEntity_no4(c, m);
        /* LW    $31, $0010($29) */ 
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
        return;
    }

    /// <summary>
    /// Only destroys the current entity; the stack frame exists only to keep RA across the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectDummy_no4(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432u);
        c.SP -= 24u;
        /* SW    $31, $0010($29) */ 
        a.WriteU32(c.SP + 16u, c.RA);
        c.RA = 2149381144u;
        DestroyEntity_no4(c, m);
        /* LW    $31, $0010($29) */ 
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP += 24u;
        return;
    }

}
}
