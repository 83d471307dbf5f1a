/*
 * Per-frame update routines for several entity kinds, run against an emulated CPU context whose
 * registers carry arguments and results, with memory reached through a PSMemory for byte, halfword
 * and word access. Each routine takes the entity's address in A0, lowers SP to reserve a frame,
 * saves RA and any S registers it overwrites, and restores them on its normal exit. The halfword
 * at entity offset 44 is a step value that selects what each call does. Calls go to other methods
 * directly or through Dispatcher.Call with a fixed or loaded address, setting RA first as the
 * return address the callee sees; the same fixed address is called with the entity in A0 by the
 * heart drop, message box and last routines. Loops that walk memory call Interrupts.Poll on each
 * pass.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo2
{
    #region BO2_EntityHeartDrop

    /// <summary>
    /// Entity at A0. On step 0 it reads an index from +48, keeps it at +180, and tests bit
    /// index&amp;7 of the table byte at index&gt;&gt;3; a set bit hands the entity to the fixed
    /// routine and returns with no further work. Otherwise a handler is chosen from a halfword
    /// table, and on every other path the handler stored at +184 is called.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_EntityHeartDrop(CpuContext c, IMemory m) {
        unsafe {
            // m must be a PSMemory; the cast throws for any other IMemory.
            PSMemory a = (PSMemory)m;
            // 24-byte frame; only RA is saved, at SP+16, and it is reloaded before SP is restored
            // at L1.
            c.SP -= 24u;
            // A2 keeps the entity address for the whole method because A0 is reused for the index
            // and as the callee argument.
            c.A2 = c.A0;
            a.WriteU32(c.SP + 16u, c.RA);
            c.V0 = a.ReadU16(c.A2 + 44u);
            if (c.V0 != 0u) {
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            }
            else {
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
                // Step 0: the halfword at +48 is the index, and a copy goes to +180 so later steps
                // still have it after +48 is rewritten below.
                c.V0 = a.ReadU16(c.A2 + 48u);
                c.V1 = c.V0;
                c.A0 = c.V1 & 65535u;
                // Flag lookup splits the index into byte index>>3 and bit index&7. Example: index
                // 13 reads byte 1 of the table and tests bit 5.
                c.V0 = (c.A0 >> 3);
                a.WriteU16(c.A2 + 180u, (ushort)(c.V1));
                c.At = 2147745792u;
                c.At += c.V0;
                c.V0 = a.ReadU8(c.At - 16660u);
                c.V1 &= 7u;
                c.V0 = (uint)((Int32)(c.V0) >> ((Int32)(c.V1 & 31)));
                c.V0 &= 1u;
                // The index*2 shift is done on both paths because the table at L0 holds halfwords.
                if (c.V0 == 0u) {
                    c.V0 = (c.A0 << 1);
                    goto L0;
                }
                c.V0 = (c.A0 << 1);
                c.A0 = c.A2;
                c.RA = 2149245568u;
                // Set bit: the entity goes to the fixed routine and control jumps straight to the
                // epilogue, so no handler runs this call.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149231240u); goto L1;
            L0:
                c.At = 2149056512u;
                c.At += c.V0;
                // The halfword table indexed by index*2 gives the value whose range selects the
                // handler.
                c.V1 = a.ReadU16(c.At + 3236u);
                c.V0 = (uint)(c.V1 < 128u ? 1 : 0);
                // Values below 128 store the first handler address; 128 and above store the second
                // and have 128 removed. Example: 130 stores the second handler and leaves 2.
                if (c.V0 != 0u) {
                    c.V0 = 2149253120u;
                    c.V0 -= 15192u;
                    a.WriteU32(c.A2 + 184u, c.V0);
                } else {
                    c.V0 = 2149253120u;
                    c.V0 -= 12612u;
                    a.WriteU32(c.A2 + 184u, c.V0);
                    c.V1 -= 128u;
                }
                // The remaining value plus 32768 replaces +48; for 2 that is 32770. The chosen
                // handler then runs at L2 in this same call.
                c.V0 = 32768u;
                c.V0 = c.V1 + c.V0;
                a.WriteU16(c.A2 + 48u, (ushort)(c.V0));
                goto L2; 
            }
            // Nonzero steps: +180 holds the index saved on step 0, and V0 still says whether the
            // step is below 5.
            c.V1 = a.ReadU16(c.A2 + 180u);
            // Steps 5 and up skip straight to the handler call.
            if (c.V0 != 0u) {
                c.V0 = a.ReadU8(c.A2 + 72u);
                // When byte +72 is zero the flag table is left alone and only the handler is
                // called.
                if (c.V0 == 0u) {
                    c.A1 = (c.V1 >> 3);
                    goto L2; 
                }
                // Otherwise the index's bit is set in the flag table, using the same byte/bit
                // split as the step 0 test, and the step becomes 5, so the marking happens once
                // and later calls go straight to the handler.
                c.A1 = (c.V1 >> 3);
                c.A0 = c.V1 & 7u;
                c.V0 = 1u;
                c.At = 2147745792u;
                c.At += c.A1;
                c.V1 = a.ReadU8(c.At - 16660u);
                c.V0 = c.V0 << (Int32)(c.A0 & 31);
                c.V1 = c.V1 | c.V0;
                c.V0 = 5u;
                c.At = 2147745792u;
                c.At += c.A1;
                a.WriteU8(c.At - 16660u, (byte)(c.V1));
                a.WriteU16(c.A2 + 44u, (ushort)(c.V0));
            }
        // Every path that does not end at L1 calls the address held at +184 with the entity in A0.
        L2: 
            c.V0 = a.ReadU32(c.A2 + 184u);
            c.A0 = c.A2;
            c.RA = 2149245744u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); 
        L1: 
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }
    }

    #endregion

    #region BO2_EntityMessageBox

    /// <summary>
    /// Runs the registered pre-hook first; when it returns false the implementation is skipped,
    /// otherwise the implementation runs with the same context and memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_EntityMessageBox(CpuContext c, IMemory m) {
        if (!ZalriVel.Runtime.Context.PreHook.Run(Recompiled.Translation.ScriptFunctions_bo2.BO2_EntityMessageBox, c, m)) {
            return;
        }
        BO2_EntityMessageBox_Impl(c, m);
    }

    /// <summary>
    /// Steps a message box through states chosen by the halfword at +44; steps 5 and up do nothing.
    /// A word read from a table indexed by step*4 is matched against five addresses, which decides
    /// the label that runs. Entity fields used: +100 list index, +124 text pointer, +128 and +130
    /// the two dimensions used as width and height in the image calls, +134 a call counter, +48 a
    /// timeout.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_EntityMessageBox_Impl(CpuContext c, IMemory m) {
        unsafe {
            PSMemory a = (PSMemory)m;
            // 80-byte frame: S0–S3 and RA are saved at SP+56..72. SP+16..24 hold stack arguments
            // for LoadTPage, and SP+32..40 hold a local rectangle and a column cursor.
            c.SP -= 80u;
            a.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 72u, c.RA);
            a.WriteU32(c.SP + 68u, c.S3);
            a.WriteU32(c.SP + 64u, c.S2);
            a.WriteU32(c.SP + 60u, c.S1);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            // Steps 5 and above branch straight to the epilogue.
            if (c.V0 == 0u) {
                c.V0 = (c.V1 << 2);
                goto L8;
            }
            else {
                c.V0 = (c.V1 << 2);
                c.At = 2149187584u;
                c.At += c.V0;
                c.V0 = a.ReadU32(c.At + 8496u);
                // A table word that matches none of the five addresses is dispatched as a call and
                // the method returns at once.
                switch (c.V0) {
                    case 0x801AE388u: goto L0;
                    case 0x801AE46Cu: goto L1;
                    case 0x801AE648u: goto L3;
                    case 0x801AE720u: goto L4;
                    case 0x801AE824u: goto L7;
                    default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
                } 
            }
            L0: 
            c.A0 = 2149056512u;
            c.A0 += 1220u;
            c.RA = 2149245848u;
            BO2_InitializeEntity(c, m);
            // Flags at +52: bit 16 is set and bit 27 is toggled.
            c.V1 = 65536u;
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.A0 = a.ReadU16(c.S0 + 48u);
            c.V0 |= c.V1;
            c.V1 = 134217728u;
            c.V0 ^= c.V1;
            // A zero timeout at +48 defaults to 96; a nonzero value is kept.
            if (c.A0 != 0u) {
                a.WriteU32(c.S0 + 52u, c.V0);
            }
            else {
                a.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 96u;
                a.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            }
            // Calls the routine whose address is stored in memory with A0=4 and A1=3; the low 16
            // bits of its result, sign-extended, become the list index.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 2149245912u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)((Int16)(c.V0) << 16);
            c.A0 = (uint)((Int32)(c.V0) >> 16);
            c.V0 = unchecked((UInt32)(-1));
            // An index of -1 resets the step to 0 and returns, so the request is repeated on the
            // next call.
            if (c.A0 != c.V0) {
                c.V0 = (c.A0 << 1);
            }
            else {
                c.V0 = (c.A0 << 1);
                a.WriteU16(c.S0 + 44u, (ushort)0u);
                goto L8; 
            }
            // Multiplies the index by 52 with shifts and adds: 2i+i=3i, 3i*4=12i, 12i+i=13i,
            // 13i*4=52i. Example: index 2 gives 104, added to the table base to reach that record.
            c.V0 += c.A0;
            c.V0 = (c.V0 << 2);
            c.V0 += c.A0;
            c.V0 = (c.V0 << 2);
            c.V1 = 2148007936u;
            c.V1 += 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            // The index is kept at +100 for later steps, and bit 23 is set in the flags at +52.
            a.WriteU32(c.S0 + 100u, c.A0);
            c.V0 |= c.V1;
            // The record is walked as a linked list through the word at each node's offset 0,
            // writing 8 at offset 50 of every node until a null link.
            if (c.A1 == 0u) {
                a.WriteU32(c.S0 + 52u, c.V0);
            }
            else {
                a.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 8u;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    a.WriteU16(c.A1 + 50u, (ushort)(c.V0));
                    c.A1 = a.ReadU32(c.A1);
                } while (c.A1 != 0u);
            }
            // Two size bytes at the start of the text at +124 go to +128 and +130, and the pointer
            // moves past them so later steps see only the text. The step is not changed here.
            c.A0 = a.ReadU32(c.S0 + 124u);
            c.V0 = a.ReadU8(c.A0 + 0u);
            a.WriteU16(c.S0 + 128u, (ushort)(c.V0));
            c.V0 = a.ReadU32(c.S0 + 124u);
            c.V1 = a.ReadU8(c.A0 + 1u);
            c.V0 += 2u;
            a.WriteU32(c.S0 + 124u, c.V0);
            a.WriteU16(c.S0 + 130u, (ushort)(c.V1));
            goto L8; 
            L1: 
            c.A0 = c.SP + 32u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            a.WriteU16(c.SP + 34u, (ushort)(c.V0));
            c.V0 = 64u;
            a.WriteU16(c.SP + 32u, (ushort)0u);
            a.WriteU16(c.SP + 36u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            a.WriteU16(c.SP + 38u, (ushort)(c.V0));
            c.RA = 2149246108u;
            SoTN_main.ClearImage(c, m);
            // Recomputes the 52-byte record for the index saved at +100 and walks its nodes, with
            // A2 counting them from 0.
            c.V1 = a.ReadU32(c.S0 + 100u);
            c.V0 = (c.V1 << 1);
            c.V0 += c.V1;
            c.V0 = (c.V0 << 2);
            c.V0 += c.V1;
            c.V0 = (c.V0 << 2);
            c.V1 = 2148007936u;
            c.V1 += 28652u;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0u) {
                c.A2 = 0u; goto L9; 
            }
            c.A2 = 0u;
            c.A0 = 128u;
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Node 0 is placed at the entity position (+2, +6) minus half of each dimension,
                // gets both size bytes at +24 and +25 and fixed values 6, 16, 417, 509 and 8, then
                // skips to the link step. Example: x 128 and width 100 give 78.
                if (c.A2 != 0u) {
                    c.V0 = 3u;
                }
                else {
                    c.V0 = 3u;
                    c.V0 = 6u;
                    a.WriteU8(c.A1 + 7u, (byte)(c.V0));
                    c.V0 = 16u;
                    a.WriteU16(c.A1 + 26u, (ushort)(c.V0));
                    c.V0 = a.ReadU16(c.S0 + 128u);
                    c.V1 = a.ReadU16(c.S0 + 2u);
                    c.V0 = (c.V0 >> 1);
                    c.V1 -= c.V0;
                    a.WriteU16(c.A1 + 8u, (ushort)(c.V1));
                    c.V0 = a.ReadU16(c.S0 + 130u);
                    c.V1 = a.ReadU16(c.S0 + 6u);
                    a.WriteU8(c.A1 + 12u, (byte)(0u));
                    a.WriteU8(c.A1 + 13u, (byte)(c.A0));
                    c.V0 = (c.V0 >> 1);
                    c.V1 -= c.V0;
                    a.WriteU16(c.A1 + 10u, (ushort)(c.V1));
                    c.V0 = a.ReadU8(c.S0 + 128u);
                    a.WriteU8(c.A1 + 24u, (byte)(c.V0));
                    c.V1 = a.ReadU8(c.S0 + 130u);
                    c.V0 = 417u;
                    a.WriteU16(c.A1 + 14u, (ushort)(c.V0));
                    c.V0 = 509u;
                    a.WriteU16(c.A1 + 38u, (ushort)(c.V0));
                    c.V0 = 8u;
                    a.WriteU16(c.A1 + 50u, (ushort)(c.V0));
                    a.WriteU8(c.A1 + 25u, (byte)(c.V1));
                    goto L2; 
                }
                // Later nodes get 3 in byte 7 and x positions 4 outside the box: left x - w/2 - 4
                // at +8 and +32, right x + w/2 + 4 at +20 and +44. Example: x 128, width 100 gives
                // 74 and 182. The twelve bytes at 4–6, 16–18, 28–30 and 40–42 are cleared first.
                a.WriteU8(c.A1 + 7u, (byte)(c.V0));
                c.V1 = a.ReadU16(c.S0 + 128u);
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V1 = (c.V1 >> 1);
                c.V0 -= c.V1;
                c.V0 -= 4u;
                a.WriteU16(c.A1 + 32u, (ushort)(c.V0));
                a.WriteU16(c.A1 + 8u, (ushort)(c.V0));
                c.V1 = a.ReadU16(c.S0 + 128u);
                c.V0 = a.ReadU16(c.S0 + 2u);
                a.WriteU8(c.A1 + 40u, (byte)0u);
                a.WriteU8(c.A1 + 28u, (byte)0u);
                a.WriteU8(c.A1 + 16u, (byte)0u);
                a.WriteU8(c.A1 + 4u, (byte)0u);
                a.WriteU8(c.A1 + 41u, (byte)0u);
                a.WriteU8(c.A1 + 29u, (byte)0u);
                a.WriteU8(c.A1 + 17u, (byte)0u);
                a.WriteU8(c.A1 + 5u, (byte)0u);
                a.WriteU8(c.A1 + 42u, (byte)0u);
                a.WriteU8(c.A1 + 30u, (byte)0u);
                a.WriteU8(c.A1 + 18u, (byte)0u);
                a.WriteU8(c.A1 + 6u, (byte)0u);
                c.V1 = (c.V1 >> 1);
                c.V0 = c.V0 + c.V1;
                c.V0 += 4u;
                a.WriteU16(c.A1 + 44u, (ushort)(c.V0));
                a.WriteU16(c.A1 + 20u, (ushort)(c.V0));
                c.V0 = 1u;
                // Node 1 sits 4 above the top edge and gets 128 in the third byte of each 12-byte
                // group; nodes 2 and up sit 4 below the bottom edge, with 128 in the second byte.
                if (c.A2 == c.V0) {
                    c.V1 = a.ReadU16(c.S0 + 130u);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    a.WriteU8(c.A1 + 42u, (byte)(c.A0));
                    a.WriteU8(c.A1 + 30u, (byte)(c.A0));
                    a.WriteU8(c.A1 + 18u, (byte)(c.A0));
                    a.WriteU8(c.A1 + 6u, (byte)(c.A0));
                    c.V1 = (c.V1 >> 1);
                    c.V0 = c.V0 - c.V1;
                    c.V0 -= 4u;
                }
                else {
                    c.V1 = a.ReadU16(c.S0 + 130u);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    a.WriteU8(c.A1 + 41u, (byte)(c.A0));
                    a.WriteU8(c.A1 + 29u, (byte)(c.A0));
                    a.WriteU8(c.A1 + 17u, (byte)(c.A0));
                    a.WriteU8(c.A1 + 5u, (byte)(c.A0));
                    c.V1 = (c.V1 >> 1);
                    c.V0 = c.V0 + c.V1;
                    c.V0 += 4u;
                }
                // All four y fields get the same value, so these nodes have zero height until the
                // next step stretches them.
                a.WriteU16(c.A1 + 46u, (ushort)(c.V0));
                a.WriteU16(c.A1 + 34u, (ushort)(c.V0));
                a.WriteU16(c.A1 + 22u, (ushort)(c.V0));
                a.WriteU16(c.A1 + 10u, (ushort)(c.V0));
                c.V0 = 508u;
                a.WriteU16(c.A1 + 38u, (ushort)(c.V0));
                c.V0 = 17u;
                a.WriteU16(c.A1 + 50u, (ushort)(c.V0));
                L2: 
                c.A1 = a.ReadU32(c.A1);
                if (c.A1 == 0u) {
                    break;
                }
                c.A2 += 1u;
            }
            // Advances the step by one; the shared write is at L6.
            c.A2 += 1u;
            L9: 
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 += 1u;
            goto L6; 
            L3: 
            c.V0 = a.ReadU16(c.S0 + 128u);
            c.V1 = a.ReadU16(c.S0 + 130u);
            c.V0 = (c.V0 >> 1);
            {
                Int64 t = 
                    (Int64)(Int32)c.V0 * 
                    (Int64)(Int32)c.V1;
                c.LO = (UInt32)t;
                c.HI = (UInt32)(t >> 32);
            }
            c.S2 = 2148007936u;
            c.S2 -= 4124u;
            c.S1 = c.S2;
            c.A0 = a.ReadU32(c.S0 + 124u);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((Int32)c.V0 <= 0) {
                a.WriteU16(c.SP + 40u, (ushort)0u);
            }
            else {
                a.WriteU16(c.SP + 40u, (ushort)0u);
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    a.WriteU8(c.S1 + 0u, (byte)0u);
                    c.V0 = a.ReadU16(c.S0 + 128u);
                    c.V1 = a.ReadU16(c.S0 + 130u);
                    c.V0 = (c.V0 >> 1);
                    {
                        Int64 t = 
                            (Int64)(Int32)c.V0 * 
                            (Int64)(Int32)c.V1;
                        c.LO = (UInt32)t;
                        c.HI = (UInt32)(t >> 32);
                    }
                    c.A2 += 1u;
                    c.V0 = c.LO;
                    c.V0 = (uint)((Int32)(c.A2) < (Int32)(c.V0) ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.S1 += 1u;
                }
                c.S1 += 1u;
            }
            // Renders the text from +124: S1 is the destination in the buffer, SP+40 is the column
            // cursor passed to BO2_BlitChar, and a zero byte ends the text.
            c.S1 = c.S2;
            c.S3 = 1u;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.A0 + 0u);
                if (c.V0 == 0u)
                {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                // Byte 1 is a line break: it is skipped, the column resets to 0, and S1 moves to
                // base + w*8, which is 16 rows of w/2 bytes; for width 100 that is offset 800.
                // Every break moves to this same offset.
                if (c.V0 != c.S3)
                {
                    c.A1 = c.SP + 40u;
                }
                else
                {
                    c.A1 = c.SP + 40u;
                    c.V0 = a.ReadU16(c.S0 + 128u);
                    c.A0 += 1u;
                    a.WriteU16(c.SP + 40u, (ushort)0u);
                    c.V0 = (c.V0 << 3);
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                // Other bytes go to BO2_BlitChar with the text pointer, cursor address,
                // destination and row length w/2; its return value becomes the next text pointer.
                c.A3 = a.ReadU16(c.S0 + 128u);
                c.A2 = c.S1;
                c.A3 = (c.A3 >> 1);
                c.RA = 2149246696u;
                BO2_BlitChar(c, m);
                c.A0 = c.V0;
            }
            // Uploads the buffer with stack arguments 384, width and height, the same y as the
            // rectangle cleared earlier, then the step advances at L5.
            c.A0 = c.S2;
            c.V0 = 384u;
            a.WriteU32(c.SP + 16u, c.V0);
            c.V0 = a.ReadU16(c.S0 + 128u);
            c.A2 = 0u;
            a.WriteU32(c.SP + 20u, c.V0);
            c.V0 = a.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            a.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149246744u;
            SoTN_main.LoadTPage(c, m);
            goto L5; 
            L4: 
            c.V0 = a.ReadU16(c.S0 + 134u);
            c.V1 = a.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 134u, (ushort)(c.V0));
            c.V0 = (c.V1 << 1);
            c.V0 += c.V1;
            c.V0 = (c.V0 << 2);
            c.V0 += c.V1;
            c.V0 = (c.V0 << 2);
            c.At = 2148007936u;
            c.At += c.V0;
            c.A1 = a.ReadU32(c.At + 28652u);
            if (c.A1 == 0u) {
                c.A2 = 0u; goto L10; 
            }
            c.A2 = 0u;
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Node 0 puts its lower y (+34, +46) at +10 plus (h+8)*count/8, and its byte at
                // +18, copied to +6, drops by 16; the +7 before the arithmetic shift rounds a
                // negative product toward zero. Example: height 16 at count 3 gives 24*3/8 = 9.
                if (c.A2 == 0u) {
                    c.V0 = a.ReadU16(c.S0 + 130u);
                    c.V1 = a.ReadU16(c.S0 + 134u);
                    c.V0 += 8u;
                    {
                        Int64 t = 
                            (Int64)(Int32)c.V0 * 
                            (Int64)(Int32)c.V1;
                        c.LO = (UInt32)t;
                        c.HI = (UInt32)(t >> 32);
                    }
                    c.V0 = c.LO;
                    if ((Int32)c.V0 < 0) {
                        c.V0 += 7u;
                    }
                    c.V0 = (uint)((Int32)c.V0 >> 3);
                    c.V1 = a.ReadU16(c.A1 + 10u);
                    c.A0 = a.ReadU8(c.A1 + 18u);
                    c.V1 += c.V0;
                    c.A0 -= 16u;
                    a.WriteU16(c.A1 + 46u, (ushort)(c.V1));
                    a.WriteU16(c.A1 + 34u, (ushort)(c.V1));
                    a.WriteU8(c.A1 + 18u, (byte)(c.A0));
                    a.WriteU8(c.A1 + 6u, (byte)(c.A0));
                }
                else {
                    // Other nodes put their upper y (+10, +22) at +34 minus the same amount, and
                    // their byte at +41, copied to +29, drops by 16.
                    c.V0 = a.ReadU16(c.S0 + 130u);
                    c.V1 = a.ReadU16(c.S0 + 134u);
                    c.V0 += 8u;
                    {
                        Int64 t = 
                            (Int64)(Int32)c.V0 * 
                            (Int64)(Int32)c.V1;
                        c.LO = (UInt32)t;
                        c.HI = (UInt32)(t >> 32);
                    }
                    c.V0 = c.LO;
                    if ((Int32)c.V0 < 0) {
                        c.V0 += 7u;
                    }
                    c.V0 = (uint)((Int32)c.V0 >> 3);
                    c.V1 = a.ReadU16(c.A1 + 34u);
                    c.A0 = a.ReadU8(c.A1 + 41u);
                    c.V1 -= c.V0;
                    c.A0 -= 16u;
                    a.WriteU16(c.A1 + 22u, (ushort)(c.V1));
                    a.WriteU16(c.A1 + 10u, (ushort)(c.V1));
                    a.WriteU8(c.A1 + 41u, (byte)(c.A0));
                    a.WriteU8(c.A1 + 29u, (byte)(c.A0));
                }
                c.A1 = a.ReadU32(c.A1);
                if (c.A1 == 0u) {
                    break;
                }
                c.A2 += 1u;
            }
            c.A2 += 1u;
            L10: 
            c.V1 = a.ReadU16(c.S0 + 134u);
            c.V0 = 8u;
            if (c.V1 != c.V0) {
                goto L8; 
            }
            L5: 
            c.V0 = a.ReadU16(c.S0 + 44u);
            a.WriteU16(c.S0 + 134u, (ushort)0u);
            c.V0 += 1u;
            L6:
            a.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            goto L8; 
            L7: 
            c.V1 = a.ReadU32(c.S0 + 100u);
            c.V0 = (c.V1 << 1);
            c.V0 += c.V1;
            c.V0 = (c.V0 << 2);
            c.V0 += c.V1;
            c.V0 = (c.V0 << 2);
            c.At = 2148007936u;
            c.At += c.V0;
            a.WriteU16(c.At + 28702u, (ushort)0u);
            c.V0 = a.ReadU16(c.S0 + 134u);
            c.V0 += 1u;
            a.WriteU16(c.S0 + 134u, (ushort)(c.V0));
            c.V1 = a.ReadU16(c.S0 + 134u);
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = c.S0;
                c.RA = 2149247100u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149231240u);
            }
            L8: 
            c.RA = a.ReadU32(c.SP + 72u);
            c.S3 = a.ReadU32(c.SP + 68u);
            c.S2 = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP += 80u;
        }
    }

    #endregion

    #region BO2_CheckColliderOffsets

    /// <summary>
    /// Walks halfword pairs at A0, ended by an entry whose x halfword is 255, and returns in V0 one
    /// bit per pair, with the first pair in the highest position. Each pair becomes a point
    /// relative to halfwords +2 and +6 of the object addressed by a fixed memory word, and that
    /// point is tested by a routine whose address is read from memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_CheckColliderOffsets(CpuContext c, IMemory m) {
        unsafe {
            PSMemory a = (PSMemory)m;
            c.SP -= 88u;
            a.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 76u, c.S1);
            // S1 gathers the result bits; S2 keeps A1, whose low byte decides whether the x offset
            // is added or subtracted.
            c.S1 = 0u;
            a.WriteU32(c.SP + 80u, c.S2);
            c.S2 = c.A1;
            c.V0 = 255u;
            a.WriteU32(c.SP + 84u, c.RA);
            // The terminator is checked before any pair, so an empty list returns 0.
            goto L2; 
            L0: 
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Before each pair the result shifts left to make room for its bit.
            if (c.V0 == 0u) {
                c.S1 = (c.S1 << 1);
                goto L4;
            }
            // Nonzero flag: x = base x + offset.
            c.S1 = (c.S1 << 1);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.V0 = a.ReadU16(c.V0 + 2u);
            c.S0 += 2u;
            c.V0 += c.A0;
            goto L5; 
            L4:
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.V1 = a.ReadU16(c.S0 + 0u);
            c.V0 = a.ReadU16(c.V0 + 2u);
            c.S0 += 2u;
            c.V0 -= c.V1;
            L5: 
            c.A0 = c.V0;
            // Both coordinates are cut to 16 bits and sign-extended before the call, so sums
            // outside the short range wrap.
            c.A0 = (uint)((Int16)(c.A0) << 16);
            c.A0 = (uint)((Int32)(c.A0) >> 16);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            // The test routine gets x in A0, y (base +6 plus the second halfword) in A1, a result
            // buffer at SP+16 in A2, and 0 in A3.
            c.A2 = c.SP + 16u;
            c.A1 = a.ReadU16(c.V0 + 6u);
            c.V0 = a.ReadU16(c.S0 + 0u);
            c.A3 = 0u;
            c.A1 = c.A1 + c.V0;
            c.A1 = (uint)((Int16)(c.A1) << 16);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = (uint)((Int32)(c.A1) >> 16);
            c.RA = 2149247296u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Bit 0 of the first result word sets the pair's bit. Example: three pairs testing 1,
            // 0, 1 return binary 101 = 5.
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 &= 1u;
            if (c.V0 == 0u) {
                c.S0 += 2u;
                goto L3;
            }
            c.S0 += 2u;
            c.S1 |= 1u;
            L3: 
            c.V0 = 255u;
            L2: 
            c.V1 = (uint)(Int16)a.ReadU16(c.S0 + 0u);
            c.A0 = a.ReadU16(c.S0 + 0u);
            if (c.V1 != c.V0) {
                c.V0 = c.S2 & 255u;
                goto L0;
            }
            c.V0 = c.S2 & 255u;
            // Only the low 8 bits are returned, so with more than eight pairs the earliest bits
            // are lost.
            c.V0 = c.S1 & 255u;
            c.RA = a.ReadU32(c.SP + 84u);
            c.S2 = a.ReadU32(c.SP + 80u);
            c.S1 = a.ReadU32(c.SP + 76u);
            c.S0 = a.ReadU32(c.SP + 72u);
            c.SP += 88u;
        }
    }
    #endregion

    #region func_801AE98C_bo2

    /// <summary>
    /// Step 0 initialises the entity, saves the halfword at +38 of the entity addressed by +128
    /// into +140, and goes on into step 1's work in the same call; steps other than 0 and 1 do
    /// nothing. Step 1 tries to spawn a child every sixth call, follows the position of the +128
    /// entity, and hands itself to the fixed routine once that entity's +38 no longer matches the
    /// saved copy.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AE98C_bo2(CpuContext c, IMemory m) {
        unsafe {
            PSMemory a = (PSMemory)m;
            c.SP -= 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            c.V1 = a.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
                goto L0;
            }
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto L3;
            }
            goto L1;
            L0:
            c.A0 = 2149056512u;
            c.A0 += 1268u;
            c.RA = 2149247440u;
            BO2_InitializeEntity(c, m);
            c.V0 = a.ReadU32(c.S0 + 128u);
            c.V0 = a.ReadU16(c.V0 + 38u);
            a.WriteU16(c.S0 + 140u, (ushort)(c.V0));
            L1: 
            c.V0 = a.ReadU8(c.S0 + 124u);
            c.V1 = c.V0 + 1u;
            c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            if (c.V0 != 0u) {
                a.WriteU8(c.S0 + 124u, (byte)(c.V1));
                goto L2; 
            }
            a.WriteU8(c.S0 + 124u, (byte)(c.V1));
            c.A0 = 2148007936u;
            c.A0 -= 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149247500u;
            // A free entity is requested between the fixed base in A0 and 6016 bytes past it in
            // A1; a zero result skips the setup but still resets the counter.
            BO2_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0u) {
                c.A0 = 2u;
                goto L4;
            }
            c.A0 = 2u;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 2149247524u;
            // The new entity is created from this one with A0=2, then gets 2 at +38, a fixed
            // address at +40 and a copy of this entity's +48.
            BO2_CreateEntityFromEntity(c, m);
            c.V0 = 2u;
            a.WriteU16(c.S1 + 38u, (ushort)(c.V0));
            c.V0 = 2149253120u;
            c.V0 -= 13028u;
            a.WriteU32(c.S1 + 40u, c.V0);
            c.V0 = a.ReadU16(c.S0 + 48u);
            a.WriteU16(c.S1 + 48u, (ushort)(c.V0));
            L4:
            a.WriteU8(c.S0 + 124u, (byte)0u);
            L2: 
            c.V0 = a.ReadU32(c.S0 + 128u);
            c.V1 = a.ReadU32(c.S0 + 128u);
            c.V0 = a.ReadU16(c.V0 + 2u);
            a.WriteU16(c.S0 + 2u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.V1 + 6u);
            c.V1 = a.ReadU32(c.S0 + 128u);
            a.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            c.V1 = a.ReadU16(c.V1 + 38u);
            c.V0 = a.ReadU16(c.S0 + 140u);
            // If that entity's +38 has changed since initialisation, this entity is passed to the
            // fixed routine.
            if (c.V1 != c.V0) {
                c.A0 = c.S0;
                c.RA = 2149247620u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149231240u);
            }
            L3:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP += 32u;
        }
    }

    #endregion
}
