/*
 * Runs one per-frame update of an entity whose record pointer arrives in A0. A step counter
 * halfword at +44 picks a handler address from a jump table; the handler moves and resizes the
 * entity, advances the step, or asks for destruction. A shared tail then destroys the entity or
 * rewrites its chain of graphics primitives. The setup step allocates 18 primitives and stores the
 * first index at +100, and every later drawing frame walks that chain, so setup must run before
 * any frame that draws. S2 points at an 8-byte record chosen by the high byte of +48, and its
 * bytes and mode halfword are used by setup and drawing alike.
 */
using System;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using F = System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>;
#pragma warning disable CS0162

namespace Recompiled
{
    public static partial class SoTN_dra
    {
        /// <summary>
        /// Works entirely through CPU registers and emulated memory. The entity pointer is kept in
        /// S0 for the whole call, and S0 to S3 and RA are saved in a 64-byte stack frame and
        /// restored before the normal return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityGuardText(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Reserves the frame first; the five saves below sit at +40 to +56 and must match the
            // restores at the end.
            c.SP = c.SP - 64u;
            a.WriteU32(c.SP + 40u, c.S0);
            c.S0 = c.A0;
            // A0 becomes a fixed address plus 6772 and A1 the word at entity+148; both are the
            // arguments handed to FntPrint.
            c.A0 = 2148401152u;
            c.A0 = c.A0 + 6772u;
            a.WriteU32(c.SP + 56u, c.RA);
            a.WriteU32(c.SP + 52u, c.S3);
            a.WriteU32(c.SP + 48u, c.S2);
            a.WriteU32(c.SP + 44u, c.S1);
            c.V0 = a.ReadU16(c.S0 + 48u);
            c.A1 = a.ReadU32(c.S0 + 148u);
            // S1 is the high byte of the halfword at +48 (for example 0x0305 gives 3). A zero here
            // makes the step at case 2148636816 destroy the entity.
            c.S1 = c.V0 >> 8;
            c.V1 = c.S1 << 3;
            c.V0 = 2148204544u;
            c.V0 = c.V0 - 12308u;
            // S2 = base - 12308 + S1*8, so each record is 8 bytes wide; S1 = 3 selects offset 24.
            // Bytes 0 to 3 and the halfwords at +4 and +6 are read later.
            c.S2 = c.V1 + c.V0;
            c.RA = 2148636108u;
            SoTN_main.FntPrint(c, m);
            c.V1 = a.ReadU16(c.S0 + 44u);
            // Only steps 0 to 7 go through the jump table. A larger step skips every handler and
            // falls straight to drawing with the default flags.
            c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
            bool draw = true;
            bool destroy = false;
            // S3 all-ones matches no particle slot counter (0 to 15) in the draw loop. Only the
            // two steps that assign S3 can start a particle.
            c.S3 = uint.MaxValue;
            if (c.V0 != 0u)
            {
                // The table holds 4-byte handler addresses at base + 6788 + step*4, so step 3
                // reads base + 6800. The loaded address is then matched against the case labels.
                c.V0 = c.V1 << 2;
                c.At = 2148401152u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 6788u);
                switch (c.V0)
                {
                    case 2148636156u:
                        // First step: writes a fixed word to +52 and advances at once, without
                        // drawing this frame.
                        draw = false;
                        c.V0 = a.ReadU16(c.S0 + 44u);
                        c.V1 = 67305472u;
                        a.WriteU32(c.S0 + 52u, c.V1);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;
                    case 2148636172u:
                        draw = false;
                        // Waiting step: it advances only when bit 0 is set in either of two fixed
                        // words, and it stays in place, undrawn, while both bits are clear.
                        c.V0 = 2147942400u;
                        c.V0 = a.ReadU32(c.V0 + 12064u);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = 2147942400u;
                            c.V0 = a.ReadU32(c.V0 + 12068u);
                            c.V0 = c.V0 & 1u;
                            if (c.V0 == 0u)
                            {
                                break;
                            }
                        }
                        c.V0 = a.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;
                    case 2148636240u:
                        // Setup step: +148 becomes the word at fixed +13276 plus 2097152, +144 is
                        // copied from fixed +13272, and +152 starts at 7864320.
                        c.A1 = 2097152u;
                        c.V1 = 2147942400u;
                        c.V1 = a.ReadU32(c.V1 + 13276u);
                        c.V0 = 14680064u;
                        c.V1 = c.V1 + c.A1;
                        // Signed test: a sum above 14680064 is replaced by 14155776, so the stored
                        // value is capped.
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        a.WriteU32(c.S0 + 148u, c.V1);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 14155776u;
                            a.WriteU32(c.S0 + 148u, c.V0);
                        }
                        c.V0 = 2147942400u;
                        c.V0 = a.ReadU32(c.V0 + 13272u);
                        c.A0 = 7864320u;
                        a.WriteU32(c.S0 + 152u, c.A0);
                        a.WriteU32(c.S0 + 144u, c.V0);
                        // Mode halfword 2 in the S2 record moves +144 down by 393216 (4294574080
                        // wraps to -393216). Mode 3 below sets +152 to 11534336 and raises +144 by
                        // 2097152.
                        c.V1 = a.ReadU16(c.S2 + 6u);
                        c.V0 = 2u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = a.ReadU32(c.S0 + 144u);
                            c.V1 = 4294574080u;
                            a.WriteU32(c.S0 + 152u, c.A0);
                            c.V0 = c.V0 + c.V1;
                            a.WriteU32(c.S0 + 144u, c.V0);
                            // Reloads the mode so the mode-3 test compares against it again.
                            c.V1 = a.ReadU16(c.S2 + 6u);
                        }
                        c.V0 = 3u;
                        // A0 = 4 and A1 = 18 are the AllocPrimitives arguments. The 18 primitives
                        // are one body, one optional second body and 16 particles, matching what
                        // the draw code walks.
                        c.A0 = 4u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = a.ReadU32(c.S0 + 144u);
                            c.V1 = 11534336u;
                            a.WriteU32(c.S0 + 152u, c.V1);
                            c.V0 = c.V0 + c.A1;
                            a.WriteU32(c.S0 + 144u, c.V0);
                        }
                        c.A1 = 18u;
                        c.RA = 2148636380u;
                        AllocPrimitives(c, m);
                        // A result of -1 means nothing was allocated. The entity is destroyed, and
                        // no primitive index is used afterwards.
                        c.V1 = uint.MaxValue;
                        a.WriteU32(c.S0 + 100u, c.V0);
                        if (c.V0 == c.V1)
                        {
                            destroy = true;
                            break;
                        }
                        c.V0 = 75694080u;
                        a.WriteU32(c.S0 + 52u, c.V0);
                        c.V0 = 56u;
                        // The +124 countdown starts at 56 for the next step, and +130 and +136
                        // start at 0.
                        a.WriteU16(c.S0 + 124u, (ushort)c.V0);
                        a.WriteU16(c.S0 + 130u, (ushort)0);
                        c.A0 = a.ReadU8(c.S2 + 2u);
                        c.V0 = a.ReadU8(c.S2);
                        c.V1 = a.ReadU32(c.S0 + 100u);
                        c.A1 = 0u;
                        a.WriteU16(c.S0 + 136u, (ushort)0);
                        // Computes (byte 2 - byte 0) / 2 of the S2 record. Adding the sign bit
                        // before the shift rounds toward zero, so bytes 10 and 50 give 20. The
                        // result goes to halfwords +152 and +128.
                        c.A0 = c.A0 - c.V0;
                        c.V0 = c.A0 >> 31;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 >> 1;
                        // Index*52 is built as ((i*3)<<2 + i)<<2, so index 5 gives 260. Primitives
                        // are 52-byte records, and the word at offset 0 links to the next one.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.T2 = c.V0 + c.V1;
                        a.WriteU16(c.S0 + 152u, (ushort)c.A0);
                        a.WriteU16(c.S0 + 128u, (ushort)c.A0);
                        if (c.T2 != 0u)
                        {
                            c.A3 = 10u;
                            c.A0 = 1u;
                            c.V1 = 128u;
                            c.A2 = 440u;
                            do
                            {
                                Interrupts.Poll(c, m);
                                // Every primitive gets halfword +50 = 10. Only the third and later
                                // ones, the particles, get the byte and halfword presets. The walk
                                // ends when the link word is 0.
                                c.V0 = (uint)((int)c.A1 < 2 ? 1 : 0);
                                a.WriteU16(c.T2 + 50u, (ushort)c.A3);
                                if (c.V0 == 0u)
                                {
                                    a.WriteU8(c.T2 + 7u, (byte)c.A0);
                                    a.WriteU8(c.T2 + 4u, (byte)c.V1);
                                    a.WriteU8(c.T2 + 5u, (byte)c.V1);
                                    a.WriteU8(c.T2 + 6u, (byte)c.V1);
                                    a.WriteU16(c.T2 + 38u, (ushort)c.A2);
                                    a.WriteU8(c.T2 + 13u, (byte)c.A0);
                                    a.WriteU8(c.T2 + 12u, (byte)c.A0);
                                }
                                c.T2 = a.ReadU32(c.T2);
                                c.A1 = c.A1 + 1u;
                            } while (c.T2 != 0u);
                        }
                        c.V0 = a.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;
                    case 2148636576u:
                        // The signed angle at +136 goes through rsin. The result is doubled and
                        // shifted right 12 with sign, then 4 is added, and the total lands in
                        // +130; a sine of 2048 gives 1 + 4 = 5.
                        c.A0 = (uint)(short)a.ReadU16(c.S0 + 136u);
                        c.RA = 2148636588u;
                        SoTN_main.rsin(c, m);
                        c.V0 = c.V0 << 1;
                        c.V0 = (uint)((int)c.V0 >> 12);
                        c.V1 = (uint)(short)a.ReadU16(c.S0 + 136u);
                        c.V0 = c.V0 + 4u;
                        // The 4097 cap is tested before 128 is added, so the stored angle can
                        // reach 4224.
                        c.V1 = (uint)((int)c.V1 < 4097 ? 1 : 0);
                        a.WriteU16(c.S0 + 130u, (ushort)c.V0);
                        if (c.V1 == 0u)
                        {
                            c.V0 = 4096u;
                            a.WriteU16(c.S0 + 136u, (ushort)c.V0);
                        }
                        c.V0 = a.ReadU16(c.S0 + 136u);
                        c.V1 = a.ReadU16(c.S0 + 124u);
                        c.V0 = c.V0 + 128u;
                        c.V1 = c.V1 - 1u;
                        a.WriteU16(c.S0 + 124u, (ushort)c.V1);
                        c.V1 = c.V1 << 16;
                        a.WriteU16(c.S0 + 136u, (ushort)c.V0);
                        // Only the low 16 bits of the decremented +124 count. After 56 frames +8
                        // is set to 393216 and the step advances.
                        if (c.V1 != 0u)
                        {
                            break;
                        }
                        c.V0 = a.ReadU16(c.S0 + 44u);
                        c.V1 = 393216u;
                        a.WriteU32(c.S0 + 8u, c.V1);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;
                    case 2148636668u:
                        // Each frame adds 65536 to the speed at +8 and then adds the new speed to
                        // +144. +130 shrinks toward 1, and +128 grows by 5.
                        c.V0 = 65536u;
                        c.V1 = a.ReadU32(c.S0 + 8u);
                        c.A0 = (uint)(short)a.ReadU16(c.S0 + 130u);
                        c.V1 = c.V1 + c.V0;
                        c.V0 = a.ReadU32(c.S0 + 144u);
                        a.WriteU32(c.S0 + 8u, c.V1);
                        c.V0 = c.V0 + c.V1;
                        a.WriteU32(c.S0 + 144u, c.V0);
                        c.V0 = c.A0;
                        c.A0 = (uint)((int)c.A0 < 2 ? 1 : 0);
                        c.V1 = 25165824u;
                        if (c.A0 == 0u)
                        {
                            c.V0 = c.V0 - 1u;
                            a.WriteU16(c.S0 + 130u, (ushort)c.V0);
                        }
                        c.V0 = a.ReadU16(c.S0 + 128u);
                        c.V0 = c.V0 + 5u;
                        a.WriteU16(c.S0 + 128u, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S0 + 144u);
                        // Once +144 exceeds 25165824 (signed), it is pinned there. +8 is set to
                        // -655360, +128 is reset to 30 and +148 to 2097152, and the step advances.
                        // The else branch only loads a value that is never used.
                        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.V0 = 2097152u;
                        }
                        else
                        {
                            c.V0 = 2097152u;
                            a.WriteU32(c.S0 + 148u, c.V0);
                            c.V0 = 4294311936u;
                            a.WriteU32(c.S0 + 8u, c.V0);
                            c.V0 = a.ReadU16(c.S0 + 44u);
                            a.WriteU32(c.S0 + 144u, c.V1);
                            c.V1 = 30u;
                            a.WriteU16(c.S0 + 128u, (ushort)c.V1);
                            c.V0 = c.V0 + 1u;
                            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        }
                        c.V0 = a.ReadU16(c.S0 + 124u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S0 + 124u, (ushort)c.V0);
                        break;
                    case 2148636816u:
                        // A zero high byte at +48 destroys the entity at this step instead of
                        // running it.
                        if (c.S1 == 0u)
                        {
                            destroy = true;
                            break;
                        }
                        c.A0 = a.ReadU16(c.S0 + 124u);
                        c.V0 = a.ReadU32(c.S0 + 144u);
                        c.A1 = a.ReadU32(c.S0 + 8u);
                        c.V1 = (uint)(short)a.ReadU16(c.S0 + 128u);
                        c.A0 = c.A0 + 1u;
                        // Particle slot to start this frame: the incremented +124 masked to 0..15.
                        // Each frame therefore starts one of the 16 particles in turn.
                        c.S3 = c.A0 & 15u;
                        c.V0 = c.V0 + c.A1;
                        a.WriteU32(c.S0 + 144u, c.V0);
                        c.V0 = c.V1;
                        c.V1 = (uint)((int)c.V1 < 13 ? 1 : 0);
                        a.WriteU16(c.S0 + 124u, (ushort)c.A0);
                        // +128 shrinks by 5 while it is 13 or more.
                        if (c.V1 == 0u)
                        {
                            c.V0 = c.V0 - 5u;
                            a.WriteU16(c.S0 + 128u, (ushort)c.V0);
                        }
                        c.V0 = a.ReadU32(c.S0 + 144u);
                        c.V1 = a.ReadU32(c.S0 + 152u);
                        // Ends the fall only when +144 drops below the word at +152 (signed);
                        // otherwise the step repeats.
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        c.A0 = 1711u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V1 = a.ReadU16(c.S0 + 152u);
                        c.A1 = a.ReadU32(c.S0 + 152u);
                        // Resets the countdown to 96 and clears the angle. Both size and position
                        // are copied from +152, then PlaySfx runs with A0 = 1711 and the step
                        // advances.
                        c.V0 = 96u;
                        a.WriteU16(c.S0 + 124u, (ushort)c.V0);
                        a.WriteU16(c.S0 + 136u, (ushort)0);
                        a.WriteU16(c.S0 + 128u, (ushort)c.V1);
                        a.WriteU32(c.S0 + 144u, c.A1);
                        c.RA = 2148636936u;
                        PlaySfx(c, m);
                        c.V0 = a.ReadU16(c.S0 + 44u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;
                    case 2148636948u:
                        // Same sine sizing as the earlier grow step, except 128 is added first.
                        // The sign-extended new angle is then capped at 4096.
                        c.A0 = (uint)(short)a.ReadU16(c.S0 + 136u);
                        c.RA = 2148636960u;
                        SoTN_main.rsin(c, m);
                        c.V0 = c.V0 << 1;
                        c.V0 = (uint)((int)c.V0 >> 12);
                        c.V1 = a.ReadU16(c.S0 + 136u);
                        c.V0 = c.V0 + 4u;
                        a.WriteU16(c.S0 + 130u, (ushort)c.V0);
                        c.V1 = c.V1 + 128u;
                        a.WriteU16(c.S0 + 136u, (ushort)c.V1);
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        c.V1 = (uint)((int)c.V1 < 4097 ? 1 : 0);
                        c.V0 = 4096u;
                        if (c.V1 == 0u)
                        {
                            a.WriteU16(c.S0 + 136u, (ushort)c.V0);
                        }
                        c.V0 = a.ReadU16(c.S0 + 124u);
                        c.V0 = c.V0 - 1u;
                        a.WriteU16(c.S0 + 124u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        // When the 96-frame countdown ends, +8 is set to -393216 and the step
                        // advances.
                        c.V1 = 4294574080u;
                        if (c.V0 != 0u)
                        {
                            break;
                        }
                        c.V0 = a.ReadU16(c.S0 + 44u);
                        a.WriteU32(c.S0 + 8u, c.V1);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;
                    case 2148637060u:
                        // Adding 4294901760 subtracts 65536 from +8 each frame, so the value moved
                        // into +144 keeps changing faster.
                        c.V0 = 4294901760u;
                        c.A1 = a.ReadU16(c.S0 + 124u);
                        c.V1 = a.ReadU32(c.S0 + 8u);
                        c.A0 = (uint)(short)a.ReadU16(c.S0 + 130u);
                        c.A1 = c.A1 + 1u;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = a.ReadU32(c.S0 + 144u);
                        a.WriteU32(c.S0 + 8u, c.V1);
                        a.WriteU16(c.S0 + 124u, (ushort)c.A1);
                        c.V0 = c.V0 + c.V1;
                        a.WriteU32(c.S0 + 144u, c.V0);
                        c.V0 = c.A0;
                        c.A0 = (uint)((int)c.A0 < 2 ? 1 : 0);
                        // As in the falling step, the incremented +124 cycles the particle slot
                        // chosen each frame.
                        c.S3 = c.A1 & 15u;
                        if (c.A0 == 0u)
                        {
                            c.V0 = c.V0 - 1u;
                            a.WriteU16(c.S0 + 130u, (ushort)c.V0);
                        }
                        c.V0 = a.ReadU16(c.S0 + 128u);
                        c.V0 = c.V0 + 5u;
                        a.WriteU16(c.S0 + 128u, (ushort)c.V0);
                        c.V0 = a.ReadU32(c.S0 + 144u);
                        // Destruction happens once +144 falls below -8388608 (4286578688 read as
                        // signed). The record is drawn every frame until then.
                        c.V1 = 4286578688u;
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            destroy = true;
                        }
                        break;
                    default:
                        // Any other table address is passed to Dispatcher.Call, and this method
                        // returns straight after it.
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            if (destroy)
            {
                // Destruction replaces drawing for this frame; the entity pointer is the only
                // argument.
                c.A0 = c.S0;
                c.RA = 2148637172u;
                DestroyEntity_dra(c, m);
            }
            else if (draw)
            {
                c.V1 = a.ReadU32(c.S0 + 100u);
                // T0 and T1 are the signed halfwords at +146 and +150, the upper halves of the
                // words moved at +144 and +148. The halfwords at +128 and +130 act as half extents
                // around them.
                c.T0 = (uint)(short)a.ReadU16(c.S0 + 146u);
                c.T1 = (uint)(short)a.ReadU16(c.S0 + 150u);
                c.A0 = a.ReadU16(c.S0 + 130u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.T2 = c.V0 + c.V1;
                // A1 = T1 - h and A0 = T1 + h, with h from +130. Later A3 = T0 - w and V1 = T0 +
                // w, with w from +128. Each edge is written to two offsets in the first primitive.
                c.A1 = c.T1 - c.A0;
                c.A0 = c.A0 + c.T1;
                c.T6 = c.T2;
                c.V1 = a.ReadU16(c.S0 + 128u);
                c.V0 = a.ReadU8(c.S2);
                c.A3 = c.T0 - c.V1;
                // Bytes 0 to 3 of the S2 record fill byte pairs at +12/+13, +24/+25, +36/+37 and
                // +48/+49. Halfword 4 of the record goes to +14.
                a.WriteU8(c.T2 + 36u, (byte)c.V0);
                a.WriteU8(c.T2 + 12u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S2 + 2u);
                c.V1 = c.V1 + c.T0;
                a.WriteU8(c.T2 + 48u, (byte)c.V0);
                a.WriteU8(c.T2 + 24u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S2 + 1u);
                a.WriteU8(c.T2 + 25u, (byte)c.V0);
                a.WriteU8(c.T2 + 13u, (byte)c.V0);
                c.A2 = a.ReadU8(c.S2 + 3u);
                c.V0 = 26u;
                a.WriteU16(c.T2 + 26u, (ushort)c.V0);
                c.V0 = 440u;
                a.WriteU16(c.T2 + 32u, (ushort)c.A3);
                a.WriteU16(c.T2 + 8u, (ushort)c.A3);
                a.WriteU16(c.T2 + 44u, (ushort)c.V1);
                a.WriteU16(c.T2 + 20u, (ushort)c.V1);
                a.WriteU16(c.T2 + 22u, (ushort)c.A1);
                a.WriteU16(c.T2 + 10u, (ushort)c.A1);
                a.WriteU16(c.T2 + 46u, (ushort)c.A0);
                a.WriteU16(c.T2 + 34u, (ushort)c.A0);
                a.WriteU8(c.T2 + 49u, (byte)c.A2);
                a.WriteU8(c.T2 + 37u, (byte)c.A2);
                c.V1 = a.ReadU16(c.S2 + 4u);
                c.A0 = c.T2;
                a.WriteU16(c.T2 + 38u, (ushort)c.V0);
                c.V0 = 256u;
                a.WriteU16(c.T2 + 50u, (ushort)c.V0);
                c.V0 = 2u;
                a.WriteU16(c.T2 + 14u, (ushort)c.V1);
                c.V1 = a.ReadU16(c.S2 + 6u);
                // T2 now points at the second primitive, and T6 keeps the first.
                c.T2 = a.ReadU32(c.T2);
                // Mode 2 clones the first primitive into the second and shifts the clone sideways.
                // The S2 table entry at offset -12268, that is (12308 - 12268) / 8 = entry 5,
                // supplies the clone's bytes.
                if (c.V1 == c.V0)
                {
                    c.T3 = 2148204544u;
                    c.T3 = c.T3 - 12268u;
                    c.T4 = a.ReadU32(c.T2);
                    c.A3 = c.T2;
                    c.A2 = c.A0;
                    c.T5 = c.A2 + 48u;
                    // Copies three 16-byte blocks and then one more word, 52 bytes in all. The
                    // second primitive's own link word, saved in T4, is put back afterwards so the
                    // chain stays intact.
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU32(c.A2);
                        c.V1 = a.ReadU32(c.A2 + 4u);
                        c.A0 = a.ReadU32(c.A2 + 8u);
                        c.A1 = a.ReadU32(c.A2 + 12u);
                        a.WriteU32(c.A3, c.V0);
                        a.WriteU32(c.A3 + 4u, c.V1);
                        a.WriteU32(c.A3 + 8u, c.A0);
                        a.WriteU32(c.A3 + 12u, c.A1);
                        c.A2 = c.A2 + 16u;
                        c.A3 = c.A3 + 16u;
                    } while (c.A2 != c.T5);
                    c.V0 = a.ReadU32(c.A2);
                    a.WriteU32(c.A3, c.V0);
                    a.WriteU32(c.T2, c.T4);
                    c.V0 = a.ReadU8(c.T3);
                    a.WriteU8(c.T2 + 36u, (byte)c.V0);
                    a.WriteU8(c.T2 + 12u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.T3 + 2u);
                    a.WriteU8(c.T2 + 48u, (byte)c.V0);
                    a.WriteU8(c.T2 + 24u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.T3 + 1u);
                    a.WriteU8(c.T2 + 25u, (byte)c.V0);
                    a.WriteU8(c.T2 + 13u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.T3 + 3u);
                    a.WriteU8(c.T2 + 49u, (byte)c.V0);
                    a.WriteU8(c.T2 + 37u, (byte)c.V0);
                    // The clone's left edge is the original's right edge (+20). Its right edge
                    // adds the entry's byte 2 minus byte 0 plus twice (+128 - +152).
                    c.V1 = a.ReadU16(c.T6 + 20u);
                    a.WriteU16(c.T2 + 32u, (ushort)c.V1);
                    a.WriteU16(c.T2 + 8u, (ushort)c.V1);
                    c.A0 = a.ReadU8(c.T3 + 2u);
                    c.V0 = a.ReadU8(c.T3);
                    c.A1 = (uint)(short)a.ReadU16(c.S0 + 152u);
                    c.A0 = c.A0 - c.V0;
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 128u);
                    c.V1 = c.V1 + c.A0;
                    c.V0 = c.V0 - c.A1;
                    c.V0 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.T2 + 44u, (ushort)c.V1);
                    a.WriteU16(c.T2 + 20u, (ushort)c.V1);
                    // The copy loop reused V1, so the mode is read again before the mode-3 test.
                    c.V1 = a.ReadU16(c.S2 + 6u);
                }
                c.V0 = 3u;
                c.A3 = c.T2;
                // Mode 3 builds the clone on the other side from table entry 6 (offset -12260).
                // Its right edge is the original's left edge minus 3, and its left edge subtracts
                // the same width terms.
                if (c.V1 == c.V0)
                {
                    c.T3 = 2148204544u;
                    c.T3 = c.T3 - 12260u;
                    c.T4 = a.ReadU32(c.T2);
                    c.A2 = c.T6;
                    c.T5 = c.T6 + 48u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = a.ReadU32(c.A2);
                        c.V1 = a.ReadU32(c.A2 + 4u);
                        c.A0 = a.ReadU32(c.A2 + 8u);
                        c.A1 = a.ReadU32(c.A2 + 12u);
                        a.WriteU32(c.A3, c.V0);
                        a.WriteU32(c.A3 + 4u, c.V1);
                        a.WriteU32(c.A3 + 8u, c.A0);
                        a.WriteU32(c.A3 + 12u, c.A1);
                        c.A2 = c.A2 + 16u;
                        c.A3 = c.A3 + 16u;
                    } while (c.A2 != c.T5);
                    c.V0 = a.ReadU32(c.A2);
                    a.WriteU32(c.A3, c.V0);
                    a.WriteU32(c.T2, c.T4);
                    c.V0 = a.ReadU8(c.T3);
                    a.WriteU8(c.T2 + 36u, (byte)c.V0);
                    a.WriteU8(c.T2 + 12u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.T3 + 2u);
                    a.WriteU8(c.T2 + 48u, (byte)c.V0);
                    a.WriteU8(c.T2 + 24u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.T3 + 1u);
                    a.WriteU8(c.T2 + 25u, (byte)c.V0);
                    a.WriteU8(c.T2 + 13u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.T3 + 3u);
                    a.WriteU8(c.T2 + 49u, (byte)c.V0);
                    a.WriteU8(c.T2 + 37u, (byte)c.V0);
                    c.V1 = a.ReadU16(c.T6 + 8u);
                    c.V1 = c.V1 - 3u;
                    c.V0 = c.V1;
                    a.WriteU16(c.T2 + 44u, (ushort)c.V0);
                    a.WriteU16(c.T2 + 20u, (ushort)c.V0);
                    c.A0 = a.ReadU8(c.T3 + 2u);
                    c.V0 = a.ReadU8(c.T3);
                    c.A1 = (uint)(short)a.ReadU16(c.S0 + 152u);
                    c.A0 = c.A0 - c.V0;
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 128u);
                    c.V1 = c.V1 - c.A0;
                    c.V0 = c.V0 - c.A1;
                    c.V0 = c.V0 << 1;
                    c.V1 = c.V1 - c.V0;
                    a.WriteU16(c.T2 + 32u, (ushort)c.V1);
                    a.WriteU16(c.T2 + 8u, (ushort)c.V1);
                }
                // Walks exactly 16 primitives starting at the third, with counter A1 running from
                // 0 to 15 as the slot number.
                c.T2 = a.ReadU32(c.T2);
                c.A1 = 0u;
                c.A2 = 8u;
                c.A0 = 12u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = a.ReadU8(c.T2 + 16u);
                    // A live particle (+16 nonzero) counts down +17 and moves one unit in +10.
                    // When the count reaches 0, it sets +50 to 8 and clears +16.
                    if (c.V0 != 0u)
                    {
                        c.V0 = a.ReadU8(c.T2 + 17u);
                        c.V0 = c.V0 - 1u;
                        a.WriteU8(c.T2 + 17u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        if (c.V0 == 0u)
                        {
                            a.WriteU16(c.T2 + 50u, (ushort)c.A2);
                            a.WriteU8(c.T2 + 16u, (byte)0);
                        }
                        c.V0 = a.ReadU16(c.T2 + 10u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.T2 + 10u, (ushort)c.V0);
                    }
                    else if (c.S3 == c.A1)
                    {
                        // An idle particle whose slot equals S3 is placed at (T0, T1) with a
                        // 12-frame timer. It is marked live by setting +16 to 1, and 65527 clears
                        // the 8 bit of +50.
                        c.V1 = a.ReadU8(c.T2 + 16u);
                        c.V0 = a.ReadU16(c.T2 + 50u);
                        a.WriteU16(c.T2 + 8u, (ushort)c.T0);
                        a.WriteU16(c.T2 + 10u, (ushort)c.T1);
                        a.WriteU8(c.T2 + 17u, (byte)c.A0);
                        c.V1 = c.V1 + 1u;
                        c.V0 = c.V0 & 65527u;
                        a.WriteU16(c.T2 + 50u, (ushort)c.V0);
                        a.WriteU8(c.T2 + 16u, (byte)c.V1);
                    }
                    c.T2 = a.ReadU32(c.T2);
                    c.A1 = c.A1 + 1u;
                    c.V0 = (uint)((int)c.A1 < 16 ? 1 : 0);
                } while (c.V0 != 0u);
            }
            // Restores the saved registers in reverse of the prologue and releases the 64-byte
            // frame.
            c.RA = a.ReadU32(c.SP + 56u);
            c.S3 = a.ReadU32(c.SP + 52u);
            c.S2 = a.ReadU32(c.SP + 48u);
            c.S1 = a.ReadU32(c.SP + 44u);
            c.S0 = a.ReadU32(c.SP + 40u);
            c.SP = c.SP + 64u;
        }
    }
}
