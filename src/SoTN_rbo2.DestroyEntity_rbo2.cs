/*
 * Entity helpers that run on an emulated CPU state: each method takes its arguments in the
 * argument registers of CpuContext, returns any result in V0, and reads and writes emulated memory
 * through PSMemory, and methods that call out or use S registers save them and RA in a frame
 * opened by lowering SP and closed before returning. Most methods reach the current object through
 * a pointer stored at one fixed address (base - 15432), and three compare it against slot 0 of the
 * 188-byte-stride array at base + 13272 that RBO2_DestroyEntitiesFromIndex clears. Other code is
 * reached through Dispatcher.Call with RA set first, either at fixed addresses or through function
 * pointers read from memory. The collision methods use a probe routine whose address is stored at
 * a second fixed location, and they read its result back from their own stack frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled{
    public static partial class SoTN_rbo2{ 
    
    /// <summary>
    /// Clears one entity slot whose address arrives in A0. If bit 0x800000 of the word at +52 is
    /// set, it first calls the routine whose address is stored at a fixed location, passing the
    /// word at +100 in A0. It then writes zero to 47 consecutive words, which is 188 bytes, the
    /// same stride RBO2_DestroyEntitiesFromIndex steps by. S0 keeps the slot address because A0 is
    /// reused for the callee's argument.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_rbo2(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 24u;
        memory.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20u, c.RA);
        c.V0 = memory.ReadU32(c.S0 + 52u);
        c.V1 = 8388608u;
        c.V0 = c.V0 & c.V1;
        if(c.V0 != 0) {
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32((c.V0 - 14412u));
            c.A0 = memory.ReadU32(c.S0 + 100u);
            // RA is loaded with the return address the called routine expects to find, so code
            // that saves and restores RA behaves as on a direct call.
            c.RA = 0x801A4ED0;
            Dispatcher.Call(c, m, c.V0);
        }
        c.A0 = c.S0;
        c.A1 = 47u;
        c.V1 = 0u;
        // V1 counts from 0 and the loop exits right after the 47th write, when V1 reaches 47, so
        // A0 is then on the last cleared word (slot + 184).
        while (true) {
            Interrupts.Poll(c, m);
            memory.WriteU32(c.A0, 0u);
            c.V1 = c.V1 + 1u;
            c.V0 = ((int)(c.V1) < (int)(c.A1)) ? 1u : 0u;
            if(c.V0 == 0) {
                break;
            }
            c.A0 = c.A0 + 4u;
        }
        // This leaves A0 just past the slot (slot + 188), which is what A0 holds on return.
        c.A0 = c.A0 + 4u;
        c.RA = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
    /// <summary>
    /// Takes a slot index in A0 and runs the routine at 0x801A4E98 on every 188-byte slot from that
    /// index up to a fixed end address, passing each slot address in A0.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO2_DestroyEntitiesFromIndex(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 32u;
        // The low 16 bits of A0 are sign-extended, so the index is read as a signed 16-bit value.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        // These shifts and adds compute index * 188: ((i * 3) << 4) - i = 47i, then << 2 gives
        // 188i. For example, i = 2 gives 376.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 4;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2147942400u;
        c.V1 = (c.V1 + 13272u);
        memory.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.V0 + c.V1;
        c.V1 = 2148007936u;
        c.V1 = (c.V1 - 4324u);
        // This is an unsigned compare. When the first slot is not below the end address, no call
        // is made and only S1 still needs saving.
        c.V0 = (c.S0 < c.V1) ? 1u : 0u;
        memory.WriteU32(c.SP + 24u, c.RA);
        if(c.V0 == 0) {
            // S1 is saved on both paths because it is restored on every exit.
            memory.WriteU32(c.SP + 20u, c.S1);
        } else {
            memory.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.V1;
            // S0 is the cursor and S1 the limit, both kept across the call. The loop stops once
            // S0, after adding 188, reaches or passes S1.
            do {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801A4F58;
                Dispatcher.Call(c, m, 0x801A4E98);
                c.S0 = c.S0 + 188u;
                c.V0 = (c.S0 < c.S1) ? 1u : 0u;
            } while (c.V0 != 0);
        }
        c.RA = memory.ReadU32(c.SP + 24u);
        c.S1 = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
    /// <summary>
    /// Reads a 1-based number from the halfword at +50 of the object in A0 and sets the matching
    /// bit in a bitset of 32-bit words at a fixed address. A zero number returns without writing
    /// anything.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO2_PreventEntityFromRespawning(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.A0 = memory.ReadU16((c.A0 + 50u));
        if(c.A0 == 0) {
            c.A0 = c.A0 - 1u;
            return;
        }
        // n = value - 1 selects word n >> 5 and bit n & 31. For example, value 40 gives n = 39,
        // word 1 (byte offset 4) and mask 0x80.
        c.A0 = c.A0 - 1u;
        c.V1 = c.A0 >> 5;
        c.V1 = c.V1 & 65535u;
        c.V0 = 2148073472u;
        c.V0 = (c.V0 + 29736u);
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.A0 = c.A0 & 31u;
        c.V0 = 1u;
        c.A1 = memory.ReadU32(c.V1 + 0u);
        c.V0 = c.V0 << (int)(c.A0 & 31);
        // The OR keeps bits already set, so setting the same number again leaves the word
        // unchanged.
        c.V0 = c.V0 | c.A1;
        memory.WriteU32(c.V1, c.V0);
    }
    /// <summary>
    /// Steps a frame table at A0 for the object at A1. The table holds byte pairs (duration,
    /// value); halfword +80 is the next pair index, +82 the remaining duration and +86 receives the
    /// current value. V0 returns 1 while a duration counts down, 129 when a pair was loaded this
    /// call, and 0 when the table restarted or stopped on a 255 marker.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO2_AnimateEntity(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.A3 = 0u;
        c.V0 = memory.ReadU16((c.A1 + 80u));
        c.V1 = memory.ReadU16((c.A1 + 82u));
        // Index * 2 is the byte offset of the pair, kept to 16 bits.
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 & 65535u;
        // A running timer skips the table read: only +82 is decremented and +86 is rewritten from
        // the byte before A2. Because the index already points past the last loaded pair, that
        // byte is that pair's value.
        if(c.V1 != 0) {
            c.A2 = c.A0 + c.V0;
        } else {
            c.A2 = c.A0 + c.V0;
            c.V1 = memory.ReadU8(c.A2 + 0u);
            // A duration byte of 0 sends control to the restart path after this if/else.
            if(c.V1 == 0) {
                c.V0 = 255u;
            } else {
                c.V0 = 255u;
                if(c.V1 != c.V0) {
                    c.A3 = 128u;
                } else {
                    // A duration byte of 255 writes nothing and returns 0, so the next call meets
                    // the same marker again.
                    c.A3 = 128u;
                    c.V0 = 0u;
                    return;
                }
                // Loading a pair stores the duration in +82, advances +80 by one and stores the
                // value in +86, then the jump decrements +82 in the same call. For example, pair
                // (3, 7) leaves +82 = 2 and +86 = 7 and returns 129.
                c.V0 = memory.ReadU8(c.A2 + 0u);
                c.A2 = c.A2 + 1u;
                memory.WriteU16((c.A1 + 82u), (ushort)c.V0);
                c.V1 = memory.ReadU8(c.A2 + 0u);
                c.V0 = memory.ReadU16((c.A1 + 80u));
                c.A2 = c.A2 + 1u;
                c.V0 = c.V0 + 1u;
                memory.WriteU16((c.A1 + 80u), (ushort)c.V0);
                memory.WriteU16((c.A1 + 86u), (ushort)c.V1);
                goto label_1;
            }
            // The restart path loads pair 0 and sets the index to 1. Unlike a normal load, the
            // duration is not decremented in this call, and 0 is returned.
            c.A2 = c.A0;
            memory.WriteU16((c.A1 + 80u), (ushort)0);
            memory.WriteU16((c.A1 + 82u), (ushort)0);
            c.V1 = memory.ReadU8(c.A2 + 0u);
            c.V0 = 0u;
            memory.WriteU16((c.A1 + 82u), (ushort)c.V1);
            c.V1 = memory.ReadU16((c.A1 + 80u));
            c.A0 = memory.ReadU8(c.A2 + 1u);
            c.V1 = c.V1 + 1u;
            memory.WriteU16((c.A1 + 80u), (ushort)c.V1);
            memory.WriteU16((c.A1 + 86u), (ushort)c.A0);
            return;
        }
        label_1:
        c.V1 = memory.ReadU16((c.A1 + 82u));
        // V0 = (A3 | 1) & 255 gives 1 when entered from a running timer (A3 still 0) and 129 after
        // a load (A3 = 128).
        c.V0 = c.A3 | 1u;
        c.V1 = c.V1 - 1u;
        memory.WriteU16((c.A1 + 82u), (ushort)c.V1);
        c.V1 = memory.ReadU8(c.A2 - 1u);
        c.V0 = c.V0 & 255u;
        memory.WriteU16((c.A1 + 86u), (ushort)c.V1);
        return;
    }
    /// <summary>
    /// Steps the same table layout as RBO2_AnimateEntity, with A0 as the table and A1 as the
    /// object, using the same fields and return values. The difference is that every duration is
    /// lengthened by an offset kept in the byte at +187 of the object. That offset is redrawn only
    /// when the table restarts from pair 0, with A2 as its scale.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO2_UnkAnimFunc(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 32u;
        memory.WriteU32(c.SP + 16u, c.S0);
        // S0, S1 and S2 hold the object, the table cursor and the scale, because they must survive
        // the call to Random_rbo2.
        c.S0 = c.A1;
        memory.WriteU32(c.SP + 28u, c.RA);
        memory.WriteU32(c.SP + 24u, c.S2);
        memory.WriteU32(c.SP + 20u, c.S1);
        c.V0 = memory.ReadU16((c.S0 + 80u));
        c.A1 = 0u;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 & 65535u;
        c.S1 = c.A0 + c.V0;
        c.V0 = memory.ReadU16((c.S0 + 82u));
        if(c.V0 != 0) {
            c.S2 = c.A2;
        } else {
            c.S2 = c.A2;
            c.V1 = memory.ReadU8(c.S1 + 0u);
            if(c.V1 == 0) {
                c.V0 = 255u;
            } else {
                c.V0 = 255u;
                if(c.V1 != c.V0) {
                    c.A1 = 128u;
                } else {
                    c.A1 = 128u;
                    c.V0 = 0u;
                    goto label_1;
                }
                // The duration is the table byte plus the offset at +187 as it stood after the
                // most recent restart.
                c.V0 = memory.ReadU8(c.S1 + 0u);
                c.S1 = c.S1 + 1u;
                c.V1 = memory.ReadU8(c.S0 + 187u);
                c.V0 = c.V0 + c.V1;
                memory.WriteU16((c.S0 + 82u), (ushort)c.V0);
                c.V1 = memory.ReadU8(c.S1 + 0u);
                c.V0 = memory.ReadU16((c.S0 + 80u));
                c.S1 = c.S1 + 1u;
                c.V0 = c.V0 + 1u;
                memory.WriteU16((c.S0 + 80u), (ushort)c.V0);
                memory.WriteU16((c.S0 + 86u), (ushort)c.V1);
                goto label_0;
            }
            c.S1 = c.A0;
            memory.WriteU16((c.S0 + 80u), (ushort)0);
            memory.WriteU16((c.S0 + 82u), (ushort)0);
            c.RA = 0x801A5120;
            // The offset is ((A2 & 255) * random) >> 8, taken from the signed product, and only
            // its low 8 bits are stored. For example, A2 = 64 and a random result of 200 give
            // 12800 >> 8 = 50, so pair 0 with duration 3 gets 53.
            Random_rbo2(c, m);
            c.V1 = c.S2 & 255u;
            long value = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)value;
            c.HI = (uint)(value >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            memory.WriteU8(c.S0 + 187u, (byte)c.V0);
            c.V1 = memory.ReadU8(c.S1 + 0u);
            c.A0 = memory.ReadU8(c.S0 + 187u);
            c.V0 = 0u;
            c.V1 = c.V1 + c.A0;
            // As in RBO2_AnimateEntity, pair 0 is loaded without the decrement and 0 is returned.
            memory.WriteU16((c.S0 + 82u), (ushort)c.V1);
            c.V1 = memory.ReadU16((c.S0 + 80u));
            c.A0 = memory.ReadU8(c.S1 + 1u);
            c.V1 = c.V1 + 1u;
            memory.WriteU16((c.S0 + 80u), (ushort)c.V1);
            memory.WriteU16((c.S0 + 86u), (ushort)c.A0);
            goto label_1;
        }
        label_0:
        c.V1 = memory.ReadU16((c.S0 + 82u));
        c.V0 = c.A1 | 1u;
        c.V1 = c.V1 - 1u;
        memory.WriteU16((c.S0 + 82u), (ushort)c.V1);
        c.V1 = memory.ReadU8(c.S1 - 1u);
        c.V0 = c.V0 & 255u;
        memory.WriteU16((c.S0 + 86u), (ushort)c.V1);
        label_1:
        c.RA = memory.ReadU32(c.SP + 28u);
        c.S2 = memory.ReadU32(c.SP + 24u);
        c.S1 = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
    /// <summary>
    /// Returns in V0 the distance between halfword +2 of the current object and halfword +2 of slot
    /// 0 (base + 13272 + 2).
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO2_GetDistanceToPlayerX(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32((c.V0 - 15432u));
        c.V1 = memory.ReadU16((c.V0 + 2u));
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU16((c.V0 + 13274u));
        // The subtraction is done on unsigned halfwords and only its low 16 bits are tested and
        // kept, so the difference wraps modulo 65536. For example, 100 against 130 gives -30,
        // which is negated to 30.
        c.V1 = c.V1 - c.V0;
        c.V0 = c.V1 << 16;
        if((int)c.V0 >= 0) {
            c.A0 = c.V1;
        } else {
            c.A0 = c.V1;
            c.A0 = 0u - c.V1;
        }
        // This sign-extends the 16-bit result into V0.
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
    }
    /// <summary>
    /// Performs the same comparison on halfword +6 of both, but sign-extends each value first and
    /// takes the absolute value of the full 32-bit difference, so there is no 16-bit wrap. For
    /// example, -100 against 200 gives 300.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void func_801A51D4(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32((c.V0 - 15432u));
        c.V1 = (uint)(short)memory.ReadU16((c.V0 + 6u));
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)memory.ReadU16((c.V0 + 13278u));
        c.V0 = c.V1 - c.V0;
        if((int)c.V0 < 0) {
            c.V0 = 0u - c.V0;
        }
    }
    /// <summary>
    /// Returns a two-bit mask in V0: 1 when slot 0's +2 is less than the object's +2, and 2 when
    /// slot 0's +6 is less than the object's +6, both compared as signed 16-bit values. For
    /// example, the object at (100, 50) and slot 0 at (80, 70) gives 1.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO2_GetSideToPlayer(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.A0 = 2147942400u;
        c.A0 = memory.ReadU32((c.A0 - 15432u));
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)memory.ReadU16((c.V0 + 13274u));
        c.V1 = (uint)(short)memory.ReadU16((c.A0 + 2u));
        c.A1 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        c.V1 = (uint)(short)memory.ReadU16((c.A0 + 6u));
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)memory.ReadU16((c.V0 + 13278u));
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if(c.V0 == 0) {
            c.A0 = c.A1;
        } else {
            c.A0 = c.A1;
            c.A0 = c.A1 | 2u;
        }
        c.V0 = c.A0;
    }
    /// <summary>
    /// Adds the word at +8 of the current object to the word at +0, and the word at +12 to the word
    /// at +4.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void func_801A524C(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32((c.V0 - 15432u));
        c.V1 = memory.ReadU32(c.V0 + 0u);
        c.A1 = memory.ReadU32(c.V0 + 8u);
        c.A0 = memory.ReadU32(c.V0 + 4u);
        c.A2 = memory.ReadU32(c.V0 + 12u);
        c.V1 = c.V1 + c.A1;
        c.A0 = c.A0 + c.A2;
        memory.WriteU32(c.V0 + 0u, c.V1);
        memory.WriteU32(c.V0 + 4u, c.A0);
    }
    /// <summary>
    /// Adds 16384 to the signed word at +12 of the current object unless that word already exceeds
    /// 0x5FFFF. The sum is returned in V0 in both cases but stored only below the limit. For
    /// example, 0x50000 becomes 0x54000, while 0x60000 stays unchanged.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void func_801A527C_rbo2(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.A0 = 2147942400u;
        c.A0 = memory.ReadU32((c.A0 - 15432u));
        c.V0 = 327680u;
        c.V1 = memory.ReadU32(c.A0 + 12u);
        c.V0 = c.V0 | 65535u;
        c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
        if(c.V0 != 0) {
            c.V0 = c.V1 + 16384u;
            return;
        } else {
            c.V0 = c.V1 + 16384u;
            memory.WriteU32(c.A0 + 12u, c.V0);
            return;
        }
    }
    /// <summary>
    /// A0 points to four (dx, dy) halfword pairs. After running the routines at 0x801A524C and
    /// 0x801A527C, it probes up to four points through the stored probe routine, passing x and y in
    /// A0/A1 and a result buffer at SP+16. A hit snaps the object: +8 and +12 are cleared, +6 is
    /// adjusted, bit 0x10000000 of +52 is cleared, and it returns 1, or 4 in one case. With no hit
    /// that bit is set and it returns 0.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO2_UnkCollisionFunc3(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 136u;
        memory.WriteU32(c.SP + 104u, c.S2);
        c.S2 = c.A0;
        memory.WriteU32(c.SP + 128u, c.RA);
        memory.WriteU32(c.SP + 124u, c.S7);
        memory.WriteU32(c.SP + 120u, c.S6);
        memory.WriteU32(c.SP + 116u, c.S5);
        memory.WriteU32(c.SP + 112u, c.S4);
        memory.WriteU32(c.SP + 108u, c.S3);
        memory.WriteU32(c.SP + 100u, c.S1);
        memory.WriteU32(c.SP + 96u, c.S0);
        c.RA = 0x801A52D8;
        Dispatcher.Call(c, m, 0x801A524C);
        c.RA = 0x801A52E0;
        Dispatcher.Call(c, m, 0x801A527C);
        c.A1 = 2147942400u;
        c.A1 = memory.ReadU32((c.A1 - 15432u));
        c.V0 = memory.ReadU32((c.A1 + 12u));
        // A negative word at +12 skips every probe and takes the no-contact result.
        if((int)c.V0 >= 0) {
            c.S3 = 0u;
            c.S7 = 2147745792u;
            c.S7 = (c.S7 - 14404u);
            // S6 = 0xEFFFFFFF, the mask that clears the 0x10000000 flag set on the no-contact
            // path.
            c.S6 = 4026466304u;
            c.S6 = c.S6 | 65535u;
            c.S4 = memory.ReadU16(c.A1 + 2u);
            c.S5 = memory.ReadU16(c.A1 + 6u);
            do {
                Interrupts.Poll(c, m);
                c.V1 = memory.ReadU16((c.S2 + 0u));
                c.S2 = c.S2 + 2u;
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.V0 = memory.ReadU16((c.S2 + 0u));
                // Offsets accumulate from the object's +2/+6 rather than each starting afresh. For
                // example, +6 = 100 with dy values 8 and 4 puts the second probe at y = 112.
                c.V1 = c.S4 + c.V1;
                c.S4 = c.V1;
                c.V0 = c.S5 + c.V0;
                c.S5 = c.V0;
                c.V1 = c.V1 << 16;
                c.S1 = (uint)((int)c.V1 >> 16);
                c.A0 = c.S1;
                c.V0 = c.V0 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.V0 = memory.ReadU32(c.S7 + 0u);
                c.A1 = c.S0;
                c.RA = 0x801A5360;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = memory.ReadU32(c.SP + 16u);
                // Bit 0x8000 of the result changes handling only on the second probe (S3 == 1); on
                // other probes the result goes through the 0x5 test.
                c.V0 = c.A0 & 32768u;
                if(c.V0 == 0) {
                    c.S2 = c.S2 + 2u;
                } else {
                    c.S2 = c.S2 + 2u;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 1u;
                    if(c.V0 != c.V1) {
                        c.V0 = c.A0 & 5u;
                        goto label_3;
                    }
                    c.V0 = c.A0 & 5u;
                    // On the second probe with 0x1 set, the point at y - 8 is probed into SP+56,
                    // and if that point also has 0x1 set, the search moves on.
                    c.V0 = c.A0 & 1u;
                    if(c.V0 == 0) {
                        c.V0 = c.S3 + 1u;
                        goto label_0;
                    }
                    c.V0 = c.S3 + 1u;
                    c.A0 = c.S1;
                    c.A1 = c.S0 - 8u;
                    c.A2 = c.SP + 56u;
                    c.V0 = memory.ReadU32(c.S7 + 0u);
                    c.A3 = 0u;
                    c.RA = 0x801A53B0;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = memory.ReadU32(c.SP + 56u);
                    c.V0 = c.V0 & 1u;
                    if(c.V0 != 0) {
                        c.V0 = c.S3 + 1u;
                        goto label_0;
                    }
                    c.V0 = c.S3 + 1u;
                    c.A1 = 2147942400u;
                    c.A1 = memory.ReadU32((c.A1 - 15432u));
                    // The snap adds 4 plus the halfword at SP+40 (offset 24 of the first result)
                    // to +6. For example, +6 = 100 with an offset of -3 gives 101.
                    c.A2 = memory.ReadU16(c.SP + 40u);
                    c.A0 = memory.ReadU16(c.A1 + 6u);
                    c.V1 = memory.ReadU32(c.A1 + 52u);
                    c.V0 = 1u;
                    memory.WriteU32(c.A1 + 8u, 0u);
                    memory.WriteU32(c.A1 + 12u, 0u);
                    c.A0 = c.A0 + 4u;
                    c.A0 = c.A0 + c.A2;
                    c.V1 = c.V1 & c.S6;
                    memory.WriteU16(c.A1 + 6u, (ushort)c.A0);
                    memory.WriteU32(c.A1 + 52u, c.V1);
                    goto label_1;
                }
                c.V0 = c.A0 & 5u;
                // Results with neither 0x1 nor 0x4 set, and any such result on the second probe,
                // move on to the next point.
                label_3:
                if(c.V0 == 0) {
                    c.V0 = c.S3 + 1u;
                } else {
                    c.V0 = c.S3 + 1u;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 1u;
                    if(c.V0 == c.V1) {
                        c.V0 = c.S3 + 1u;
                    } else {
                        c.V0 = c.S3 + 1u;
                        c.V0 = c.A0 & 4u;
                        if(c.V0 == 0) {
                            c.V0 = 4u;
                        } else {
                            // With 0x4 set, only the flag at +52 is cleared and 4 is returned,
                            // without changing the position.
                            c.V0 = 4u;
                            c.A0 = 2147942400u;
                            c.A0 = memory.ReadU32((c.A0 - 15432u));
                            c.V1 = memory.ReadU32(c.A0 + 52u);
                            c.V1 = c.V1 & c.S6;
                            memory.WriteU32(c.A0 + 52u, c.V1);
                            goto label_1;
                        }
                        // Otherwise 0x1 is set, so y - 8 at the current point is checked. If that
                        // point is clear, the object snaps as above but without the extra 4.
                        c.A0 = c.S4 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.A1 = c.S5 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        c.A1 = c.A1 - 8u;
                        c.A2 = c.SP + 56u;
                        c.V0 = 2147745792u;
                        c.V0 = memory.ReadU32((c.V0 - 14404u));
                        c.A3 = 0u;
                        c.RA = 0x801A5474;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = memory.ReadU32(c.SP + 56u);
                        c.V0 = c.V0 & 1u;
                        if(c.V0 != 0) {
                            c.V0 = c.S3 + 1u;
                        } else {
                            c.V0 = c.S3 + 1u;
                            c.A1 = 2147942400u;
                            c.A1 = memory.ReadU32((c.A1 - 15432u));
                            c.A2 = memory.ReadU16(c.SP + 40u);
                            c.V1 = memory.ReadU16(c.A1 + 6u);
                            c.A0 = memory.ReadU32(c.A1 + 52u);
                            c.V0 = 1u;
                            memory.WriteU32(c.A1 + 8u, 0u);
                            memory.WriteU32(c.A1 + 12u, 0u);
                            c.V1 = c.V1 + c.A2;
                            c.A0 = c.A0 & c.S6;
                            memory.WriteU16(c.A1 + 6u, (ushort)c.V1);
                            memory.WriteU32(c.A1 + 52u, c.A0);
                            goto label_1;
                        }
                    }
                }
                // S3 counts probes, and the loop ends once four have been made.
                label_0:
                c.S3 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
            } while (c.V0 != 0);
        }
        c.V1 = 2147942400u;
        c.V1 = memory.ReadU32((c.V1 - 15432u));
        c.V0 = 0u;
        c.A0 = memory.ReadU32(c.V1 + 52u);
        c.A1 = 268435456u;
        c.A0 = c.A0 | c.A1;
        memory.WriteU32(c.V1 + 52u, c.A0);
        label_1:
        c.RA = memory.ReadU32(c.SP + 128u);
        c.S7 = memory.ReadU32(c.SP + 124u);
        c.S6 = memory.ReadU32(c.SP + 120u);
        c.S5 = memory.ReadU32(c.SP + 116u);
        c.S4 = memory.ReadU32(c.SP + 112u);
        c.S3 = memory.ReadU32(c.SP + 108u);
        c.S2 = memory.ReadU32(c.SP + 104u);
        c.S1 = memory.ReadU32(c.SP + 100u);
        c.S0 = memory.ReadU32(c.SP + 96u);
        c.SP = c.SP + 136u;
    }
    /// <summary>
    /// A0 points to (dx, dy) halfword pairs. It first moves the current object (word +0 += word +8,
    /// halfword +6 += 3), then probes at the first pair. If 0x1 is missing from the result it
    /// returns 0 and keeps the move. Otherwise +6 is adjusted by the halfword at SP+40; a zero +8
    /// then returns 1, and a nonzero +8 leads to probes ahead using the second pair.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO2_UnkCollisionFunc2(CpuContext c, IMemory m) {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 72u;
        memory.WriteU32(c.SP + 56u, c.S0);
        c.S0 = c.A0;
        c.A2 = c.SP + 16u;
        c.V1 = 2147942400u;
        c.V1 = memory.ReadU32((c.V1 - 15432u));
        c.A3 = 0u;
        memory.WriteU32(c.SP + 68u, c.RA);
        memory.WriteU32(c.SP + 64u, c.S2);
        memory.WriteU32(c.SP + 60u, c.S1);
        c.V0 = memory.ReadU32(c.V1 + 0u);
        c.A0 = memory.ReadU32(c.V1 + 8u);
        c.T0 = memory.ReadU16(c.V1 + 6u);
        c.V0 = c.V0 + c.A0;
        c.T0 = c.T0 + 3u;
        memory.WriteU32(c.V1 + 0u, c.V0);
        memory.WriteU16(c.V1 + 6u, (ushort)c.T0);
        c.V1 = memory.ReadU16(c.V1 + 2u);
        c.V0 = memory.ReadU16(c.S0 + 0u);
        c.S0 = c.S0 + 2u;
        c.S1 = c.V1 + c.V0;
        c.A0 = c.S1 << 16;
        c.V0 = memory.ReadU16(c.S0 + 0u);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.T0 = c.T0 + c.V0;
        c.A1 = c.T0 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32((c.V0 - 14404u));
        // S2 keeps y = +6 + 3 + dy1 from before the ground adjustment, and the later probes are
        // based on it.
        c.S2 = c.T0;
        c.RA = 0x801A55A0;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 1u;
        if(c.V0 != 0) {
            c.S0 = c.S0 + 2u;
        } else {
            c.S0 = c.S0 + 2u;
            c.V0 = 0u;
            goto label_1;
        }
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32((c.V0 - 15432u));
        c.A0 = memory.ReadU16(c.SP + 40u);
        c.V1 = memory.ReadU16(c.V0 + 6u);
        c.A1 = memory.ReadU32(c.V0 + 8u);
        c.V1 = c.V1 + c.A0;
        if(c.A1 == 0) {
            memory.WriteU16(c.V0 + 6u, (ushort)c.V1);
        } else {
            memory.WriteU16(c.V0 + 6u, (ushort)c.V1);
            // The sign of +8 picks the side: x - dx2 when +8 is negative, x + dx2 otherwise.
            if((int)c.A1 < 0) {
                c.V0 = memory.ReadU16(c.S0 + 0u);
                c.S0 = c.S0 + 2u;
                c.V0 = c.S1 - c.V0;
            } else {
                c.V0 = memory.ReadU16(c.S0 + 0u);
                c.S0 = c.S0 + 2u;
                c.V0 = c.V0 + c.S1;
            }
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.A0 = c.S1;
            c.A2 = c.SP + 16u;
            c.V0 = memory.ReadU16(c.S0 + 0u);
            c.A3 = 0u;
            c.S0 = c.S2 + c.V0;
            // The first probe ahead is at y2 - 7, where y2 = S2 + dy2.
            c.A1 = c.S0 - 7u;
            c.S2 = 2147745792u;
            c.S2 = (c.S2 - 14404u);
            c.A1 = c.A1 << 16;
            c.V0 = memory.ReadU32(c.S2 + 0u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801A563C;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = memory.ReadU32(c.SP + 16u);
            c.V0 = c.V1 & 1u;
            // With 0x1 set there, a result & 0x8002 of exactly 2 returns 255 and undoes the move;
            // any other value returns 97.
            if(c.V0 == 0) {
                c.V1 = c.V1 & 32770u;
            } else {
                c.V1 = c.V1 & 32770u;
                c.V0 = 2u;
                if(c.V1 != c.V0) {
                    c.V0 = 97u;
                    goto label_1;
                }
                c.V0 = 97u;
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU32((c.V1 - 15432u));
                c.A0 = memory.ReadU32(c.V1 + 0u);
                c.A1 = memory.ReadU32(c.V1 + 8u);
                c.V0 = 255u;
                goto label_2;
            }
            // If the point at y2 - 7 is clear, y2 + 8 is probed. When that point has 0x1 set, the
            // method returns 1 without 0x8000 or 97 with it; when it does not, it returns 128 and
            // undoes the move.
            c.A0 = c.S1;
            c.A1 = c.S0 + 8u;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.SP + 16u;
            c.V0 = memory.ReadU32(c.S2 + 0u);
            c.A3 = 0u;
            c.RA = 0x801A569C;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = memory.ReadU32(c.SP + 16u);
            c.V0 = c.V1 & 1u;
            if(c.V0 == 0) {
                c.V1 = c.V1 & 32768u;
            } else {
                c.V1 = c.V1 & 32768u;
                if(c.V1 == 0) {
                    c.V0 = 1u;
                    goto label_1;
                }
                c.V0 = 1u;
                c.V0 = 97u;
                goto label_1;
            }
            c.V1 = 2147942400u;
            c.V1 = memory.ReadU32((c.V1 - 15432u));
            c.A0 = memory.ReadU32(c.V1 + 0u);
            c.A1 = memory.ReadU32(c.V1 + 8u);
            c.V0 = 128u;
            // The undo subtracts the unchanged +8 from +0, restoring +0 from before the move at
            // the top, and clears +8. For example, 0x10000 moved by 0x8000 to 0x18000 returns to
            // 0x10000.
            label_2:
            memory.WriteU32(c.V1 + 8u, 0u);
            c.A0 = c.A0 - c.A1;
            memory.WriteU32(c.V1 + 0u, c.A0);
            goto label_1;
        }
        c.V0 = 1u;
        label_1:
        c.RA = memory.ReadU32(c.SP + 68u);
        c.S2 = memory.ReadU32(c.SP + 64u);
        c.S1 = memory.ReadU32(c.SP + 60u);
        c.S0 = memory.ReadU32(c.SP + 56u);
        c.SP = c.SP + 72u;
    }
    }

}
