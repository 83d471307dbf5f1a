/*
 * Entity update routines and a few small forwarding stubs, each working on the register set in
 * CpuContext and the PSMemory view of memory. Most entity routines take the entity's address in
 * A0, save RA and the S registers they use in a frame carved from SP, and restore them before
 * returning. They mostly branch on the halfword at entity offset 44 as a step counter: at zero
 * they call BO0_InitializeEntity with a table address in A0 and fill fields from tables near
 * 0x80180000, and at other values they do the per-call work. RA is loaded with the return address
 * before every call, and loops call Interrupts.Poll on each pass.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo0
{

    // func_8018087C
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8018087C(CpuContext c, IMemory m)
    {
        // Sign-extends three bytes at negative offsets from V0 into T0, T2 and T4, then runs
        // Bios.Break and dispatches to address 0; nothing else is written.
        var mem = (PSMemory)m;
        c.T0 = (uint)((sbyte)mem.ReadU8(c.V0 - 0x7FBC));
        c.T2 = (uint)((sbyte)mem.ReadU8(c.V0 - 0x7FB7));
        c.T4 = (uint)((sbyte)mem.ReadU8(c.V0 - 0x7FB5));
        Bios.Break(c, m);
        Dispatcher.Call(c, m, 0);
    }

    // func_80181F78
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80181F78(CpuContext c, IMemory m)
    {
        // Forwards to the dispatcher at address 0, passing the registers unchanged.
        Dispatcher.Call(c, m, 0);
    }

    // func_80182218
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80182218(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0);
    }

    // func_801822A4
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801822A4(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, 0);
    }

    // func_801A562C
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A562C(CpuContext c, IMemory m)
    {
        // The dispatch target is whatever V0 holds once Bios.Break returns, so the caller's V0
        // decides where control goes.
        Bios.Break(c, m);
        Dispatcher.Call(c, m, c.V0);
    }

    // func_801A99FC
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A99FC(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // 32-byte frame: S0 at SP+16, S1 at SP+20 and RA at SP+24, restored in that layout at the
        // end.
        c.SP = c.SP - 32;
        mem.WriteU32((c.SP + 20), c.S1);
        c.S1 = c.A0;
        mem.WriteU32((c.SP + 24), c.RA);
        mem.WriteU32((c.SP + 16), c.S0);
        // The halfword at +48 selects a 20-byte record. V1*4+V1 gives 5*V1, and shifting by 2
        // gives 20*V1. For example, index 3 gives byte offset 60, so the record is at
        // 0x80180748+60.
        c.V1 = mem.ReadU16((c.S1 + 48));
        c.A0 = mem.ReadU16((c.S1 + 44));
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000;                              // 2149056512
        c.V1 = c.V1 + 0x748;
        // S0 is set to the record address on both paths because the shared tail at the end reads
        // record offset 16 whatever the step is.
        if (c.A0 != 0u)
        {
            c.S0 = c.V0 + c.V1;
        }
        else
        {
            c.S0 = c.V0 + c.V1;
            c.A0 = 0x80180000;                          // 2149056512
            c.A0 = c.A0 + 0x648;
            c.RA = 0x801A9A44;                          // 2149227076
            // First call only. After initialization, the record's halfwords at 0, 2, 4 and 6 go to
            // entity offsets 84, 36, 90 and 22, and its bytes at 8 and 10 go to 25 and 24.
            BO0_InitializeEntity(c, m);
            c.V0 = mem.ReadU16(c.S0);
            mem.WriteU16((c.S1 + 84), (ushort)c.V0);
            c.V0 = mem.ReadU16((c.S0 + 2));
            mem.WriteU16((c.S1 + 36), (ushort)c.V0);
            c.V0 = mem.ReadU16((c.S0 + 4));
            mem.WriteU16((c.S1 + 90), (ushort)c.V0);
            c.V0 = mem.ReadU16((c.S0 + 6));
            mem.WriteU16((c.S1 + 22), (ushort)c.V0);
            c.V0 = mem.ReadU8((c.S0 + 8));
            mem.WriteU8((c.S1 + 25), (byte)c.V0);
            c.V0 = mem.ReadU8((c.S0 + 10));
            mem.WriteU8((c.S1 + 24), (byte)c.V0);
            c.V0 = mem.ReadU32((c.S0 + 12));
            // A zero word at record offset 12 is not copied, so entity offset 52 keeps whatever
            // initialization left there.
            if (c.V0 != 0u)
            {
                mem.WriteU32((c.S1 + 52), c.V0);
            }
        }
        // Every call, including the first, animates the entity using the word at record offset 16
        // as A0 and the entity as A1.
        c.A0 = mem.ReadU32((c.S0 + 16));
        c.A1 = c.S1;
        c.RA = 0x801A9AAC;                              // 2149227180
        BO0_AnimateEntity(c, m);
        c.RA = mem.ReadU32((c.SP + 24));
        c.S1 = mem.ReadU32((c.SP + 20));
        c.S0 = mem.ReadU32((c.SP + 16));
        c.SP = c.SP + 32;
    }

    // BO0_EntityLockCamera
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_EntityLockCamera(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;
        mem.WriteU32((c.SP + 24), c.RA);
        mem.WriteU32((c.SP + 20), c.S1);
        // S1 holds the parameter at +48 for the rest of the routine. A step of zero skips the
        // whole else block and goes to the initialization code after it.
        c.S1 = mem.ReadU16((c.S0 + 48));
        c.V0 = mem.ReadU16((c.S0 + 44));
        if (c.V0 == 0u)
        {
            // The byte at +109 is cleared on every call, on both branches.
            mem.WriteU8((c.S0 + 109), (byte)0);
        }
        else
        {
            mem.WriteU8((c.S0 + 109), (byte)0);
            // The parameter is sorted into cases. Below 4 goes straight to applyLimits. 4 or 5
            // goes to applyLimits only if the word at 0x800730C0 is zero, and otherwise returns.
            // Exactly 6 goes to checkRelease. 7 and above go to applyLimits. The value is masked
            // to 16 bits, so the signed comparisons never see a negative number.
            c.V1 = c.S1 & 0xFFFF;
            c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 6;
                }
                else
                {
                    c.V0 = 6;
                    if (c.V1 != c.V0)
                    {
                        goto applyLimits;
                    }
                    goto checkRelease;
                }
                c.V0 = 0x80070000;                      // 2147942400
                c.V0 = mem.ReadU32((c.V0 + 0x30C0));
                if (c.V0 != 0u)
                {
                    goto done;
                }
                goto applyLimits;
            checkRelease:
                c.V0 = 0x80090000;                      // 2148073472
                c.V0 = mem.ReadU16((c.V0 + 0x7490));
                c.V0 = c.V0 & 0x10;
                if (c.V0 == 0u)
                {
                    c.V0 = 0x500;                       // 1280
                }
                else
                {
                    // With the bit set, the word at 0x800730C0 is zeroed, 0x500 is stored at
                    // 0x800730C8, and the step is advanced so later calls no longer take this
                    // path.
                    c.V0 = 0x500;                       // 1280
                    c.At = 0x80070000;                  // 2147942400
                    mem.WriteU32((c.At + 0x30C0), 0u);
                    c.At = 0x80070000;                  // 2147942400
                    mem.WriteU32((c.At + 0x30C8), c.V0);
                    c.V0 = mem.ReadU16((c.S0 + 44));
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16((c.S0 + 44), (ushort)c.V0);
                    goto done;
                }
            }
        applyLimits:
            c.V0 = mem.ReadU16((c.S0 + 68));
            if (c.V0 == 0u)
            {
                goto done;
            }
            c.RA = 0x801A9B84;                          // 2149227396
            // The value returned in V0 is reduced to one bit. Bit 1 is used when +124 is nonzero
            // and bit 0 when it is zero, and either way V1 ends up as 0 or 4.
            Dispatcher.Call(c, m, 0x801BF864);
            c.V1 = mem.ReadU16((c.S0 + 124));
            if (c.V1 != 0u)
            {
                c.V0 = c.V0 & 2;
                c.V1 = c.V0 << 1;
            }
            else
            {
                c.V0 = c.V0 & 1;
                c.V1 = c.V0 << 2;
            }
            // Index = parameter*8 + (0 or 4), so each parameter owns eight halfwords at
            // 0x801807AC, split into two sets of four. For example, parameter 2 with the bit set
            // gives index 20, byte offset 40, address 0x801807D4.
            c.V0 = c.S1 << 3;
            c.S1 = c.V1 + c.V0;
            c.V0 = c.S1 & 0xFFFF;
            c.V0 = c.V0 << 1;
            c.V1 = 0x80180000;                          // 2149056512
            c.V1 = c.V1 + 0x7AC;
            c.V0 = c.V0 + c.V1;
            // The four consecutive halfwords are widened to words and stored at 0x800730C0,
            // 0x800730C4, 0x800730C8 and 0x800730CC.
            c.V1 = mem.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.At = 0x80070000;                          // 2147942400
            mem.WriteU32((c.At + 0x30C0), c.V1);
            c.V1 = mem.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.At = 0x80070000;                          // 2147942400
            mem.WriteU32((c.At + 0x30C4), c.V1);
            c.V1 = mem.ReadU16(c.V0);
            c.At = 0x80070000;                          // 2147942400
            mem.WriteU32((c.At + 0x30C8), c.V1);
            c.V0 = mem.ReadU16((c.V0 + 2));
            c.At = 0x80070000;                          // 2147942400
            mem.WriteU32((c.At + 0x30CC), c.V0);
            goto done;
        }
        // Initialization path, reached only when the step is zero. The step is not advanced here.
        c.A0 = 0x80180000;                              // 2149056512
        c.A0 = c.A0 + 0x63C;
        c.RA = 0x801A9C14;                              // 2149227540
        BO0_InitializeEntity(c, m);
        c.V1 = c.S1 & 0xFFFF;
        c.At = 0x80180000;                              // 2149056512
        c.At = c.At + c.V1;
        // The byte at 0x801807A4+parameter is stored at +124, which later chooses which bit of the
        // dispatch result applies. It also decides which of +70 and +71 gets the byte from
        // 0x8018079C+parameter and which gets 16.
        c.V0 = mem.ReadU8((c.At + 0x7A4));
        if (c.V0 == 0u)
        {
            mem.WriteU16((c.S0 + 124), (ushort)c.V0);
        }
        else
        {
            mem.WriteU16((c.S0 + 124), (ushort)c.V0);
            c.At = 0x80180000;                          // 2149056512
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU8((c.At + 0x79C));
            c.V0 = 0x10;                                // 16
            mem.WriteU8((c.S0 + 71), (byte)c.V0);
            mem.WriteU8((c.S0 + 70), (byte)c.V1);
            goto done;
        }
        c.V0 = 0x10;                                    // 16
        mem.WriteU8((c.S0 + 70), (byte)c.V0);
        c.At = 0x80180000;                              // 2149056512
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU8((c.At + 0x79C));
        mem.WriteU8((c.S0 + 71), (byte)c.V0);
    // Shared exit for every path, restoring the saved registers and freeing the 32-byte frame.
    done:
        c.RA = mem.ReadU32((c.SP + 24));
        c.S1 = mem.ReadU32((c.SP + 20));
        c.S0 = mem.ReadU32((c.SP + 16));
        c.SP = c.SP + 32;
    }

    // BO0_EntityBreakable
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO0_EntityBreakable(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The frame also holds S2 at SP+24, with RA at SP+28.
        c.SP = c.SP - 32;
        mem.WriteU32((c.SP + 20), c.S1);
        c.S1 = c.A0;
        mem.WriteU32((c.SP + 28), c.RA);
        mem.WriteU32((c.SP + 24), c.S2);
        mem.WriteU32((c.SP + 16), c.S0);
        c.V0 = mem.ReadU16((c.S1 + 48));
        c.V1 = mem.ReadU16((c.S1 + 44));
        if (c.V1 == 0u)
        {
            // The top four bits of +48 become a type index from 0 to 15. For example, 0x3005 gives
            // type 3. The type indexes every per-type table below.
            c.S0 = c.V0 >> 12;
        }
        else
        {
            c.S0 = c.V0 >> 12;
            c.S2 = c.S0 & 0xFFFF;
            c.V0 = c.S2 << 2;
            c.At = 0x80180000;                          // 2149056512
            c.At = c.At + c.V0;
            // The animation pointer is the word at 0x8018082C + type*4.
            c.A0 = mem.ReadU32((c.At + 0x82C));
            c.A1 = c.S1;
            c.RA = 0x801A9CC8;                          // 2149227720
            BO0_AnimateEntity(c, m);
            c.V0 = mem.ReadU16((c.S1 + 68));
            // When +68 is zero, only the animation runs; nothing else below it does.
            if (c.V0 == 0u)
            {
                goto done;
            }
            c.V0 = 0x80040000;                          // 2147745792
            c.V0 = mem.ReadU32((c.V0 - 0x3824));
            c.A0 = 0x634;                               // 1588
            c.RA = 0x801A9CEC;                          // 2149227756
            // Calls through the function pointer stored at 0x80040000-0x3824, with A0 = 0x634.
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x80080000;                          // 2148007936
            c.A0 = c.A0 - 0x27A8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801A9CFC;                          // 2149227772
            // The call receives two addresses 0x1780 bytes apart in A0 and A1. Its return value,
            // kept in S0, may be zero.
            Dispatcher.Call(c, m, 0x801BFD64);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 0x02;
            }
            else
            {
                c.A0 = 0x02;
                c.A1 = c.S0;
                c.RA = 0x801A9D10;                      // 2149227792
                // Runs only with a nonzero result. That result is passed as A1 with A0 = 2, and
                // afterwards its +48 is set to the byte at 0x80180854+type.
                Dispatcher.Call(c, m, 0x801BE754);
                c.At = 0x80180000;                      // 2149056512
                c.At = c.At + c.S2;
                c.V0 = mem.ReadU8((c.At + 0x854));
                mem.WriteU16((c.S0 + 48), (ushort)c.V0);
            }
            c.A0 = c.S1;
            c.RA = 0x801A9D2C;                          // 2149227820
            // Whether or not the call returned zero, the breakable entity is then handed to
            // BO0_ReplaceBreakableWithItemDrop.
            BO0_ReplaceBreakableWithItemDrop(c, m);
            goto done;
        }
        c.A0 = 0x80180000;                              // 2149056512
        c.A0 = c.A0 + 0x5F4;
        c.RA = 0x801A9D44;                              // 2149227844
        BO0_InitializeEntity(c, m);
        c.V0 = 0x80090000;                              // 2148073472
        // +36 is the halfword at 0x80097408 minus 0x14. For example, 100 gives 80, and values
        // below 20 wrap in 16 bits.
        c.V0 = mem.ReadU16((c.V0 + 0x7408));
        c.V0 = c.V0 - 0x14;
        mem.WriteU16((c.S1 + 36), (ushort)c.V0);
        c.V0 = c.S0 & 0xFFFF;
        c.At = 0x80180000;                              // 2149056512
        c.At = c.At + c.V0;
        // Per-type setup: byte +24 from 0x8018086C[type], byte +71 from 0x8018084C[type], and
        // halfword +84 from 0x8018085C at type*2.
        c.V1 = mem.ReadU8((c.At + 0x86C));
        mem.WriteU8((c.S1 + 24), (byte)c.V1);
        c.At = 0x80180000;                              // 2149056512
        c.At = c.At + c.V0;
        c.V1 = mem.ReadU8((c.At + 0x84C));
        c.V0 = c.V0 << 1;
        mem.WriteU8((c.S1 + 71), (byte)c.V1);
        c.At = 0x80180000;                              // 2149056512
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU16((c.At + 0x85C));
        mem.WriteU16((c.S1 + 84), (ushort)c.V0);
    done:
        c.RA = mem.ReadU32((c.SP + 28));
        c.S2 = mem.ReadU32((c.SP + 24));
        c.S1 = mem.ReadU32((c.SP + 20));
        c.S0 = mem.ReadU32((c.SP + 16));
        c.SP = c.SP + 32;
    }

    // func_801A9DB4
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A9DB4(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;
        mem.WriteU32((c.SP + 28), c.RA);
        mem.WriteU32((c.SP + 24), c.S2);
        mem.WriteU32((c.SP + 20), c.S1);
        c.V0 = mem.ReadU16((c.S0 + 48));
        if (c.V0 == 0u)
        {
            // S2, the starting X, is always 0. S1, the starting Y, is -64 when +48 is nonzero and
            // 88 otherwise.
            c.S2 = 0;
        }
        else
        {
            c.S2 = 0;
            c.S1 = 0xFFFFFFC0;                          // -64
            goto offsetChosen;
        }
        c.S1 = 0x58;                                    // 88
    offsetChosen:
        c.V0 = mem.ReadU16((c.S0 + 44));
        // The whole body runs only while the step is zero, and it advances the step at once, so it
        // runs a single time. Later calls return immediately.
        if (c.V0 == 0u)
        {
            c.V0 = mem.ReadU16((c.S0 + 44));
            c.V1 = mem.ReadU16((c.S0 + 48));
            c.V0 = c.V0 + 1u;
            if (c.V1 == 0u)
            {
                mem.WriteU16((c.S0 + 44), (ushort)c.V0);
            }
            else
            {
                mem.WriteU16((c.S0 + 44), (ushort)c.V0);
                c.A0 = 0x04;
                c.V0 = 0x80040000;                      // 2147745792
                // Calls through the function pointer at 0x80040000-0x3848 with A0 = 4, and A1 = 32
                // or 8 depending on +48.
                c.V0 = mem.ReadU32((c.V0 - 0x3848));
                c.A1 = 0x20;                            // 32
                goto callHandler;
            }
            c.A0 = 0x04;
            c.V0 = 0x80040000;                          // 2147745792
            c.V0 = mem.ReadU32((c.V0 - 0x3848));
            c.A1 = 0x08;
        callHandler:
            c.RA = 0x801A9E38;                          // 2149228088
            Dispatcher.Call(c, m, c.V0);
            // The result is sign-extended from 16 bits, so 0xFFFF becomes -1. It is stored at +100
            // and read back.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            mem.WriteU32((c.S0 + 100), c.V0);
            c.V1 = mem.ReadU32((c.S0 + 100));
            c.V0 = 0xFFFFFFFF;                          // -1
            if (c.V1 != c.V0)
            {
                c.V0 = 0x04800000;                      // 75497472
            }
            else
            {
                // A result of -1 destroys the entity and skips the rest.
                c.V0 = 0x04800000;                      // 75497472
                c.A0 = c.S0;
                c.RA = 0x801A9E5C;                      // 2149228124
                DestroyEntity_bo0(c, m);
                goto done;
            }
            mem.WriteU32((c.S0 + 52), c.V0);
            // Index * 52 through shifts: 3*i, 12*i, 13*i, then 52*i. For example, index 2 gives
            // 104, so the first node is at 0x80086FEC+104.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;                          // 2148007936
            c.V1 = c.V1 + 0x6FEC;
            c.A2 = c.V0 + c.V1;
            if (c.A2 == 0u)
            {
                c.A3 = 0;
            }
            else
            {
                c.A3 = 0;
                c.T2 = 0x80;
                c.T1 = 0xC8;
                c.T0 = 0x68;
                // Walks a chain of nodes linked by the word at node offset 0 until that link is
                // zero. A3 counts the nodes and places them eight per row.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // Column = count & 7, giving X = S2 + column*64. Row = count >> 3, multiplied
                    // by 100 via 3, 24, 25 and then 100, giving Y = S1 + row*100. For example,
                    // count 9 with S1 = 88 gives X 64 and Y 188.
                    c.V1 = c.A3 & 7;
                    c.V1 = c.V1 << 6;
                    c.V1 = c.S2 + c.V1;
                    c.A1 = c.V1 + 0x48;
                    c.A0 = (uint)((int)c.A3 >> 3);
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.S1 + c.V0;
                    // Coordinates form a 72-by-108 rectangle. X goes to offsets 8 and 32 and
                    // X+0x48 to 20 and 44. Y goes to 10 and 22, and Y read back as 16 bits plus
                    // 0x6C goes to 34 and 46.
                    mem.WriteU16((c.A2 + 32), (ushort)c.V1);
                    mem.WriteU16((c.A2 + 8), (ushort)c.V1);
                    mem.WriteU16((c.A2 + 10), (ushort)c.V0);
                    c.V1 = mem.ReadU16((c.A2 + 10));
                    mem.WriteU16((c.A2 + 22), (ushort)c.V0);
                    c.V0 = 0xF;                         // 15
                    mem.WriteU16((c.A2 + 26), (ushort)c.V0);
                    c.V0 = 0x36;                        // 54
                    mem.WriteU16((c.A2 + 14), (ushort)c.V0);
                    c.V0 = 0x10;                        // 16
                    mem.WriteU16((c.A2 + 44), (ushort)c.A1);
                    mem.WriteU16((c.A2 + 20), (ushort)c.A1);
                    // The byte pairs at 12, 24, 36 and 48 are (0x80,0), (0xC8,0), (0x80,0x68) and
                    // (0xC8,0x68). Halfwords 14, 26, 38 and 50 get constants.
                    mem.WriteU8((c.A2 + 12), (byte)c.T2);
                    mem.WriteU8((c.A2 + 13), (byte)0);
                    mem.WriteU8((c.A2 + 24), (byte)c.T1);
                    mem.WriteU8((c.A2 + 25), (byte)0);
                    mem.WriteU8((c.A2 + 36), (byte)c.T2);
                    mem.WriteU8((c.A2 + 37), (byte)c.T0);
                    mem.WriteU8((c.A2 + 48), (byte)c.T1);
                    mem.WriteU8((c.A2 + 49), (byte)c.T0);
                    mem.WriteU16((c.A2 + 38), (ushort)c.V0);
                    mem.WriteU16((c.A2 + 50), (ushort)0);
                    c.V1 = c.V1 + 0x6C;
                    mem.WriteU16((c.A2 + 34), (ushort)c.V1);
                    mem.WriteU16((c.A2 + 46), (ushort)c.V1);
                    c.A2 = mem.ReadU32(c.A2);
                    if (c.A2 == 0u)
                    {
                        break;
                    }
                    c.A3 = c.A3 + 1;
                }
                c.A3 = c.A3 + 1;
            }
        }
    done:
        c.RA = mem.ReadU32((c.SP + 28));
        c.S2 = mem.ReadU32((c.SP + 24));
        c.S1 = mem.ReadU32((c.SP + 20));
        c.S0 = mem.ReadU32((c.SP + 16));
        c.SP = c.SP + 32;
    }

    // func_801A9F58_bo0
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A9F58_bo0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;
        mem.WriteU32((c.SP + 20), c.RA);
        // The step at +44 selects a state. 0 initializes, 1 waits for a condition, 2 runs the fade
        // timer, and any other value only animates. Every state ends at animate.
        c.V1 = mem.ReadU16((c.S0 + 44));
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto animate;
                }
            }
            else
            {
                c.V0 = 0x02;
                if (c.V1 != c.V0)
                {
                    goto animate;
                }
                goto fadePalette;
            }
            c.A0 = 0x80180000;                          // 2149056512
            c.A0 = c.A0 + 0x648;
            c.RA = 0x801A9FB4;                          // 2149228468
            // Initialization sets the fade timer at +128 to 16 and the frame delay at +124 to 2,
            // plus several fixed fields. It does not advance the step, so it repeats until other
            // code changes it.
            BO0_InitializeEntity(c, m);
            c.V0 = 0xFFFF8002;                          // -32766
            mem.WriteU16((c.S0 + 84), (ushort)c.V0);
            c.V0 = 0x03;
            mem.WriteU16((c.S0 + 86), (ushort)c.V0);
            c.V0 = 0x02;
            mem.WriteU16((c.S0 + 124), (ushort)c.V0);
            c.V0 = 0x10;
            mem.WriteU16((c.S0 + 128), (ushort)c.V0);
            c.V0 = 0x80;
            mem.WriteU16((c.S0 + 36), (ushort)c.V0);
            c.V0 = 0x70;                                // 112
            mem.WriteU8((c.S0 + 24), (byte)c.V0);
            goto animate;
        }
        c.V0 = 0x80070000;                              // 2147942400
        // State 1 moves on only when the signed halfword at 0x80073092 is at least 0x304.
        c.V0 = (uint)((short)mem.ReadU16((c.V0 + 0x3092)));
        c.V0 = (uint)((int)c.V0 < 0x304 ? 1 : 0);        // 772
        if (c.V0 != 0u)
        {
            goto animate;
        }
        c.V0 = mem.ReadU16((c.S0 + 2));
        c.V1 = 0x80070000;                              // 2147942400
        c.V1 = mem.ReadU16((c.V1 + 0x33DA));
        // The 16-bit difference between +2 and the halfword at 0x800733DA is made absolute and
        // must be under 0x80. For example, 300 against 200 gives 100, which advances the step to
        // 2.
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 < 0)
        {
            c.V0 = 0u - c.V0;
        }
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 0x80 ? 1 : 0);
        if (c.V0 == 0u)
        {
            goto animate;
        }
        c.V0 = mem.ReadU16((c.S0 + 44));
        c.V0 = c.V0 + 1u;
        mem.WriteU16((c.S0 + 44), (ushort)c.V0);
        goto animate;

    fadePalette:
        c.V0 = mem.ReadU16((c.S0 + 128));
        c.V0 = c.V0 - 1u;
        mem.WriteU16((c.S0 + 128), (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u)
        {
            c.T1 = 0;
        }
        else
        {
            c.T1 = 0;
            c.T2 = 0x80070000;                          // 2147942400
            c.T2 = c.T2 - 0x2C34;
            c.T0 = 0x80180000;                          // 2149056512
            c.T0 = c.T0 + 0x88C;
            // The outer loop reads seven words from 0x8018088C. Each word w picks a 16-entry block
            // starting at entry w*16 in the halfword buffer at 0x80070000-0x2C34.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.T0);
                c.A2 = 1u;
                c.A3 = c.V0 << 4;
                c.V0 = c.A3 + c.A2;
                // The inner loop touches entries 1 through 15 of the block and leaves entry 0
                // alone. A2 starts at 1 and the loop stops once it reaches 16.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = c.V0 << 1;
                    c.A1 = c.V0 + c.T2;
                    c.A0 = mem.ReadU16(c.A1);
                    // The low five bits go up by one and stop at 31, while the other bits are
                    // kept. For example, 0x7C1E becomes 0x7C1F, and 0x7C1F stays the same.
                    c.V0 = c.A0 & 0x1F;
                    c.V1 = c.V0 + 1u;
                    c.V0 = (uint)(c.V1 < 32u ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.A2 = c.A2 + 1u;
                    }
                    else
                    {
                        c.A2 = c.A2 + 1u;
                        c.V1 = 0x1F;
                    }
                    c.V0 = c.A0 & 0xFFE0;               // 65504
                    c.V0 = c.V1 + c.V0;
                    mem.WriteU16(c.A1, (ushort)c.V0);
                    c.V0 = (uint)((int)c.A2 < 0x10 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.V0 = c.A3 + c.A2;
                }
                c.V0 = c.A3 + c.A2;
                c.T1 = c.T1 + 1u;
                c.V0 = (uint)((int)c.T1 < 7 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.T0 = c.T0 + 4u;
            }
            c.T0 = c.T0 + 4;
            c.A0 = 0x80070000;                          // 2147942400
            c.A0 = c.A0 - 0x2C34;
            c.A1 = 0x200;                               // 512
            c.A2 = 0xF4;                                // 244
            c.RA = 0x801AA0F0;                          // 2149228784
            // The whole modified buffer is passed to LoadClut with A1 = 0x200 and A2 = 0xF4.
            SoTN_main.LoadClut(c, m);
            c.V0 = 0x10;                                // 16
            mem.WriteU16((c.S0 + 128), (ushort)c.V0);
        }
    animate:
        c.V0 = mem.ReadU16((c.S0 + 124));
        c.V0 = c.V0 - 1u;
        mem.WriteU16((c.S0 + 124), (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u)
        {
            c.V1 = 0x02;
        }
        else
        {
            c.V1 = 0x02;
            c.V0 = mem.ReadU16((c.S0 + 126));
            mem.WriteU16((c.S0 + 124), (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            mem.WriteU16((c.S0 + 126), (ushort)c.V0);
        }
        c.V0 = (uint)((short)mem.ReadU16((c.S0 + 126)));
        // Index values of 7 or more wrap to 0, cycling frames 0 to 6.
        c.V0 = (uint)((int)c.V0 < 7 ? 1 : 0);
        if (c.V0 == 0u)
        {
            mem.WriteU16((c.S0 + 126), (ushort)0);
        }
        c.V0 = (uint)((short)mem.ReadU16((c.S0 + 126)));
        c.V0 = c.V0 << 1;
        c.At = 0x80180000;                              // 2149056512
        c.At = c.At + c.V0;
        // +22 gets the halfword from 0x8018087C at index*2.
        c.V0 = mem.ReadU16((c.At + 0x87C));
        mem.WriteU16((c.S0 + 22), (ushort)c.V0);
        c.RA = mem.ReadU32((c.SP + 20));
        c.S0 = mem.ReadU32((c.SP + 16));
        c.SP = c.SP + 24;
    }

    // func_801AA170
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AA170(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32((c.SP + 16), c.S0);
        c.S0 = c.A0;
        mem.WriteU32((c.SP + 20), c.RA);
        c.V0 = mem.ReadU16((c.S0 + 44));
        // Only a zero step does anything: it initializes and sets +84, +86 and +36. The step is
        // not advanced here.
        if (c.V0 == 0u)
        {
            c.A0 = 0x80180000;                          // 2149056512
            c.A0 = c.A0 + 0x648;
            c.RA = 0x801AA1A0;                          // 2149228960
            BO0_InitializeEntity(c, m);
            c.V0 = 0xFFFF8002;                          // -32766
            mem.WriteU16((c.S0 + 84), (ushort)c.V0);
            c.V0 = 0x01;
            mem.WriteU16((c.S0 + 86), (ushort)c.V0);
            c.V0 = 0xA0;
            mem.WriteU16((c.S0 + 36), (ushort)c.V0);
        }
        c.RA = mem.ReadU32((c.SP + 20));
        c.S0 = mem.ReadU32((c.SP + 16));
        c.SP = c.SP + 24;
    }

    // func_801AA1CC
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AA1CC(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = 0x80070000;                              // 2147942400
        // The entity is not taken from A0. Its address is loaded from the word at
        // 0x80070000-0x3C48.
        c.V1 = mem.ReadU32((c.V1 - 0x3C48));
        c.V0 = mem.ReadU16((c.V1 + 44));
        // Its step is raised from 0 to 1 once, and left alone at any other value.
        if (c.V0 != 0u)
        {
            c.A0 = 0x20;                                // 32
        }
        else
        {
            c.A0 = 0x20;                                // 32
            c.V0 = mem.ReadU16((c.V1 + 44));
            c.V0 = c.V0 + 1u;
            mem.WriteU16((c.V1 + 44), (ushort)c.V0);
        }
        c.V1 = 0x18;                                    // 24
        c.V0 = 0x28;                                    // 40
        c.At = 0x80040000;                              // 2147745792
        // The same three bytes, 0x20, 0x18 and 0x28, are written on every call to two places:
        // three consecutive bytes starting at 0x80040000-0x34DB, and three starting at 0x80054319.
        mem.WriteU8((c.At - 0x34DB), (byte)c.A0);
        c.At = 0x80040000;                              // 2147745792
        mem.WriteU8((c.At - 0x34DA), (byte)c.V1);
        c.At = 0x80040000;                              // 2147745792
        mem.WriteU8((c.At - 0x34D9), (byte)c.V0);
        c.At = 0x80050000;                              // 2147811328
        mem.WriteU8((c.At + 0x4319), (byte)c.A0);
        c.At = 0x80050000;                              // 2147811328
        mem.WriteU8((c.At + 0x431A), (byte)c.V1);
        c.At = 0x80050000;                              // 2147811328
        mem.WriteU8((c.At + 0x431B), (byte)c.V0);
    }
}
