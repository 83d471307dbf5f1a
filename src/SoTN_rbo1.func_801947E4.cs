/*
 * Runs one update of an entity's state machine, with the entity pointer arriving in A0. It pushes
 * a 32-byte frame and reads the step halfword at entity+44. For steps below 6 it fetches a code
 * address from a fixed word table and runs the local routine with that address, or hands an
 * unknown address to the dispatcher. The routines read and write fields of the record in S1, S0 or
 * S5, advance the step to move on, and end by popping a saved-register frame of 32, 48 or 24
 * bytes. Several routines share global state: a flag word whose bits 1, 2, 4, 8 and 16 are set or
 * polled, two halfwords subtracted from or added to coordinates, and function pointers loaded from
 * fixed words. func_80194C38 pops the same 32-byte frame on its own.
 */
using System;

namespace Recompiled;

public static partial class SoTN_rbo1
{
    /// <summary>
    /// Emulates a routine that saves S0, S1 and RA in a 32-byte stack frame, keeps the entity
    /// pointer in S1 across calls and branches on the entity's step; the local routines below close
    /// that frame, or a larger one, before returning.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801947E4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Pushes 32 bytes and saves S1, RA and S0 at SP+20, +24 and +16; RestoreFrame32 reads back
        // these same slots, so the offsets must stay matched.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        // Step numbers of 6 and above fail the unsigned compare and return at once with the frame
        // popped, which keeps the index within the six table words read here.
        c.V1 = mem.ReadU16(c.S1 + 44u);
        c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            RestoreFrame32();
            return;
        }
        c.V0 = c.V1 << 2;
        // Each table word is 4 bytes, so step 3 reads the word at the base plus 7752 plus 12.
        c.At = 2149122048u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 7752u);
        uint target = c.V0;
        // The loaded word is a code address; matching it against the known routine addresses turns
        // the indirect jump into a direct call, and any other address goes through Dispatcher.Call
        // with the same context.
        switch (target)
        {
            case 2149140516u: StateSetup(); return;
            case 2149140696u: StateMoveDown(); return;
            case 2149140724u: StateAnimate(); return;
            case 2149140736u: StateBurst(); return;
            case 2149141100u: StateSpiral(); return;
            case 2149141388u: StateFloat(); return;
            case 2149141668u: StateSpawnPieces(); return;
            case 2149141856u: StateWaitPlayerX(); return;
            case 2149141940u: StateWaitPlayerRange(); return;
            case 2149142024u: StateWaitSound(); return;
            case 2149142100u: StateWaitFlag2(); return;
            case 2149142188u: StateWaitFlag4(); return;
            case 2149142220u: StateSpawnChild(); return;
            case 2149142356u: StateFinishSound(); return;
            case 2149142536u: StateInitTrigger(); return;
            case 2149142560u: StateCheckFlag8(); return;
            case 2149142596u: StateCountdown(); return;
            case 2149142724u: StateWaitFlag16(); return;
            case 2149142788u: StateSlide(); return;
            default:
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
        }

        // Initializes the entity from the record at base+1088, then picks a 12-byte entry from the
        // table at base+2380 using the low 4 bits of the parameter halfword at entity+48; a
        // parameter of 35 gives index 3 and byte offset 3*3*4 = 36.
        void StateSetup()
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1088u;
            c.RA = 2149140532u;
            RBO1_InitializeEntity(c, m);
            c.A0 = mem.ReadU16(c.S1 + 48u);
            c.V0 = 2149056512u;
            c.V0 = c.V0 + 2380u;
            c.A0 = c.A0 & 15u;
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            // Copies the entry: halfword +4 plus 736 to entity+22, byte +6 to entity+24, halfword
            // +0 to entity+84, halfword +2 to entity+90 and word +8 to entity+128.
            c.V0 = mem.ReadU16(c.V1 + 4u);
            c.V0 = c.V0 + 736u;
            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.V1 + 6u);
            mem.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.V1);
            mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.V1 + 2u);
            mem.WriteU16(c.S1 + 90u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.V1 + 8u);
            c.V1 = mem.ReadU16(c.S1 + 48u);
            // The new step is the index plus one, so index 0 leads to step 1; an index of 5 or
            // more gives a step of 6 or more, for which the dispatcher returns at once.
            c.A0 = c.A0 + 1u;
            mem.WriteU16(c.S1 + 44u, (ushort)c.A0);
            // The word at entity+128 is what the animating states later pass to RBO1_AnimateEntity
            // in A0.
            mem.WriteU32(c.S1 + 128u, c.V0);
            // Bits 8 to 15 of the parameter, when nonzero, are stored shifted down at entity+36,
            // so a parameter of 0x0300 stores 3; when they are zero, entity+36 keeps its value.
            c.V0 = c.V1 & 65280u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V0 >> 8;
            }
            else
            {
                c.V0 = c.V0 >> 8;
                mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S1 + 48u);
            // Any nonzero bit among bits 4 to 7 overrides the table: entity+22 becomes 33183,
            // entity+24 becomes 16 and entity+20 becomes 1.
            c.V0 = c.V0 & 240u;
            if (c.V0 == 0u)
            {
                c.V0 = 33183u;
            }
            else
            {
                c.V0 = 33183u;
                mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 16u;
                mem.WriteU8(c.S1 + 24u, (byte)c.V0);
                c.V0 = 1u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            RestoreFrame32();
        }

        // Calls func_80198910 for the entity, stores 0xFFFF0000 (-65536 as a signed word) at
        // entity+12 on every call, and then animates.
        void StateMoveDown()
        {
            c.RA = 2149140704u;
            func_80198910(c, m);
            // A0 and A1 are loaded for RBO1_AnimateEntity before the store, because
            // FinishAnimation makes that call without setting them.
            c.A1 = c.S1;
            c.A0 = mem.ReadU32(c.S1 + 128u);
            c.V0 = 4294901760u;
            mem.WriteU32(c.S1 + 12u, c.V0);
            FinishAnimation();
        }

        // Only animates: passes the word at entity+128 and the entity to FinishAnimation, which
        // may destroy the entity.
        void StateAnimate()
        {
            c.A0 = mem.ReadU32(c.S1 + 128u);
            c.A1 = c.S1;
            FinishAnimation();
        }

        // On its first call, while the counter at entity+46 is still 0, it derives a radius and an
        // angle from bytes +136 and +137 and halfword +132, and sets the words at +8 and +12 from
        // rsin and rcos. On every call it shrinks those words once entity+80 reaches 13, then
        // updates and animates.
        void StateBurst()
        {
            c.V0 = mem.ReadU16(c.S1 + 46u);
            long scaled;
            long sinProduct;
            long cosProduct;
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU8(c.S1 + 25u);
                c.V1 = mem.ReadU8(c.S1 + 136u);
                // Sets the bit with value 4 in the byte at entity+25 and keeps the other bits.
                c.V0 = c.V0 | 4u;
                mem.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = 1u;
                // When mode byte +136 is 1 and byte +137 is 4 or more, byte +137 drops by 3
                // (adding 253 wraps in a byte) and the angle at +132 turns back by 2048; for
                // example, 7 becomes 4.
                if (c.V1 == c.V0)
                {
                    c.V0 = 2u;
                    c.V0 = mem.ReadU8(c.S1 + 137u);
                    c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.A0 = 2454257664u;
                    }
                    else
                    {
                        c.A0 = 2454257664u;
                        c.V0 = mem.ReadU8(c.S1 + 137u);
                        c.V1 = mem.ReadU16(c.S1 + 132u);
                        c.V0 = c.V0 + 253u;
                        c.V1 = c.V1 - 2048u;
                        mem.WriteU8(c.S1 + 137u, (byte)c.V0);
                        mem.WriteU16(c.S1 + 132u, (ushort)c.V1);
                    }
                }
                else
                {
                    c.V0 = 2u;
                    // Mode 2 turns the angle forward by byte +137 times 192 (x*3, then <<6), so a
                    // byte of 5 adds 960.
                    if (c.V1 == c.V0)
                    {
                        c.A0 = 2454257664u;
                        c.V0 = mem.ReadU8(c.S1 + 137u);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = mem.ReadU16(c.S1 + 132u);
                        c.V1 = c.V1 << 6;
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                    }
                    else
                    {
                        c.A0 = 2454257664u;
                    }
                }
                c.V0 = mem.ReadU8(c.S1 + 137u);
                // The multiply-high by this constant, the add of V1, the shift right by 4 and the
                // subtract of the sign bit below together compute V1 divided by 28, rounded toward
                // zero.
                c.A0 = c.A0 | 9363u;
                // V1 is byte +137 times 320, so a byte of 7 gives 2240, and S0 ends up at 2240/28
                // = 80.
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 6;
                scaled = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint)scaled;
                c.HI = (uint)(scaled >> 32);
                c.V0 = mem.ReadU16(c.S1 + 132u);
                // The angle wraps into the range 0 to 4095 and is copied to halfword +30, the
                // field StateSpiral also reads.
                c.V0 = c.V0 & 4095u;
                mem.WriteU16(c.S1 + 132u, (ushort)c.V0);
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 132u);
                mem.WriteU16(c.S1 + 30u, (ushort)c.V0);
                c.S0 = c.HI;
                c.S0 = c.S0 + c.V1;
                c.S0 = (uint)((int)c.S0 >> 4);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.S0 = c.S0 - c.V1;
                c.RA = 2149140948u;
                SoTN_main.rsin(c, m);
                // Word +8 gets S0 times rsin of the angle; only the low 32 bits of the product are
                // kept.
                sinProduct = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)sinProduct;
                c.HI = (uint)(sinProduct >> 32);
                c.A0 = (uint)(short)mem.ReadU16(c.S1 + 132u);
                c.V0 = c.LO;
                mem.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149140968u;
                SoTN_main.rcos(c, m);
                cosProduct = (long)(int)c.S0 * (long)(int)c.V0;
                c.LO = (uint)cosProduct;
                c.HI = (uint)(cosProduct >> 32);
                // The counter at +46 becomes 1 here, so this setup runs only while the counter is
                // 0.
                c.V0 = mem.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                c.V0 = c.LO;
                // Word +12 gets the negated product of S0 and rcos.
                c.V0 = 0u - c.V0;
                mem.WriteU32(c.S1 + 12u, c.V0);
            }
            // Once halfword +80 is 13 or more, each call removes a quarter of both words by signed
            // division rounding toward zero: 100 becomes 75, and -101 becomes -101 - (-25) = -76.
            c.V0 = mem.ReadU16(c.S1 + 80u);
            c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V1 = mem.ReadU32(c.S1 + 8u);
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V1;
                }
                else
                {
                    // Adding 3 before the arithmetic shift makes negative values round toward zero
                    // instead of down.
                    c.V0 = c.V1;
                    c.V0 = c.V1 + 3u;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.A0 = mem.ReadU32(c.S1 + 12u);
                c.V0 = c.V1 - c.V0;
                mem.WriteU32(c.S1 + 8u, c.V0);
                if ((int)c.A0 >= 0)
                {
                    c.V0 = c.A0;
                }
                else
                {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 3u;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.A0 - c.V0;
                mem.WriteU32(c.S1 + 12u, c.V0);
            }
            c.RA = 2149141088u;
            func_80198910(c, m);
            c.A0 = mem.ReadU32(c.S1 + 128u);
            c.A1 = c.S1;
            FinishAnimation();
        }

        // On the first call it sets byte +25 to 12 and byte +108 to 128, and takes a side from bit
        // 0 of a call result into entity+20. It seeds word +8 with 40 times rsin and word +12 with
        // -40 times rcos of the angle at +30. It stores 4096 plus 16 times another call result at
        // +140.
        void StateSpiral()
        {
            c.V0 = mem.ReadU16(c.S1 + 46u);
            if (c.V0 != 0u)
            {
                c.V0 = 12u;
            }
            else
            {
                c.V0 = 12u;
                mem.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = 128u;
                mem.WriteU8(c.S1 + 108u, (byte)c.V0);
                c.RA = 2149141132u;
                // The routine at this fixed address is reached through the dispatcher, and only
                // bit 0 of its V0 result is kept.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149142852u);
                c.V0 = c.V0 & 1u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 20u);
                c.S0 = mem.ReadU16(c.S1 + 30u);
                if (c.V0 != 0u)
                {
                    // A nonzero side mirrors the angle by negating it; the shift pair then
                    // sign-extends the low 16 bits, because rsin and rcos take the angle in A0 as
                    // a signed value.
                    c.S0 = 0u - c.S0;
                }
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149141176u;
                SoTN_main.rsin(c, m);
                c.A0 = c.S0;
                // V1 = V0*5*8 = 40*V0, so an rsin result of 100 stores 4000.
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 3;
                mem.WriteU32(c.S1 + 8u, c.V1);
                c.RA = 2149141200u;
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 3;
                c.V1 = 0u - c.V1;
                mem.WriteU32(c.S1 + 12u, c.V1);
                c.RA = 2149141224u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149142852u);
                c.V0 = c.V0 << 4;
                c.V1 = mem.ReadU16(c.S1 + 46u);
                // For a call result of 3, the word at +140 becomes 48 + 4096 = 4144.
                c.V0 = c.V0 + 4096u;
                mem.WriteU32(c.S1 + 140u, c.V0);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
            }
            c.RA = 2149141256u;
            func_80198910(c, m);
            c.S0 = mem.ReadU16(c.S1 + 30u);
            c.V0 = mem.ReadU8(c.S1 + 108u);
            c.V1 = mem.ReadU16(c.S1 + 20u);
            // Each call decrements byte +108 by 1 (adding 255 wraps in a byte), starting from the
            // 128 set on the first call.
            c.V0 = c.V0 + 255u;
            if (c.V1 == 0u)
            {
                mem.WriteU8(c.S1 + 108u, (byte)c.V0);
            }
            else
            {
                mem.WriteU8(c.S1 + 108u, (byte)c.V0);
                c.S0 = 0u - c.S0;
            }
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149141300u;
            SoTN_main.rsin(c, m);
            c.V1 = mem.ReadU32(c.S1 + 140u);
            // Adds (rsin(angle) * word +140) >> 12 to word +8; the arithmetic shift divides by
            // 4096 and rounds toward negative.
            long sinStep = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)sinStep;
            c.HI = (uint)(sinStep >> 32);
            c.A0 = c.S0;
            c.V1 = mem.ReadU32(c.S1 + 8u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149141340u;
            SoTN_main.rcos(c, m);
            c.V1 = mem.ReadU32(c.S1 + 140u);
            c.V1 = 0u - c.V1;
            // Adds (-word +140 * rcos(angle)) >> 12 to word +12, the same step as for the sine
            // with the sign flipped, as in the setup.
            long cosStep = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)cosStep;
            c.HI = (uint)(cosStep >> 32);
            c.A1 = c.S1;
            c.A0 = mem.ReadU32(c.S1 + 128u);
            c.V1 = mem.ReadU32(c.S1 + 12u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.S1 + 12u, c.V0);
            FinishAnimation();
        }

        // The first call sets byte +25 to 8, byte +108 to 128 and the side at +20 from one call
        // result. It sets word +8 to 512 times a second result minus 65536, word +12 to -163840,
        // and word +144 to minus 16 times a third result minus 4096. Each later call adds word
        // +144 to word +12 and decrements byte +108.
        void StateFloat()
        {
            c.V0 = mem.ReadU16(c.S1 + 46u);
            if (c.V0 != 0u)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                mem.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = 128u;
                mem.WriteU8(c.S1 + 108u, (byte)c.V0);
                c.RA = 2149141420u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149142852u);
                c.V0 = c.V0 & 1u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.RA = 2149141432u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149142852u);
                // The two halves combine into the word whose signed value is -163840.
                c.A0 = 4294770688u;
                c.A0 = c.A0 | 32768u;
                c.V0 = c.V0 << 9;
                c.V1 = 4294901760u;
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S1 + 8u, c.V0);
                mem.WriteU32(c.S1 + 12u, c.A0);
                c.RA = 2149141464u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149142852u);
                c.V0 = c.V0 << 4;
                c.V0 = 0u - c.V0;
                c.V1 = mem.ReadU16(c.S1 + 46u);
                // A result of 3 gives -48 - 4096 = -4144 at +144.
                c.V0 = c.V0 - 4096u;
                mem.WriteU32(c.S1 + 144u, c.V0);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
            }
            c.RA = 2149141500u;
            func_80198910(c, m);
            c.A1 = c.S1;
            c.A0 = mem.ReadU32(c.S1 + 128u);
            c.V0 = mem.ReadU32(c.S1 + 12u);
            c.A2 = mem.ReadU32(c.S1 + 144u);
            c.V1 = mem.ReadU8(c.S1 + 108u);
            c.V0 = c.V0 + c.A2;
            c.V1 = c.V1 + 255u;
            mem.WriteU32(c.S1 + 12u, c.V0);
            mem.WriteU8(c.S1 + 108u, (byte)c.V1);
            FinishAnimation();
        }

        // Expects A0 to hold the word at entity+128 and A1 the entity; when RBO1_AnimateEntity
        // returns 0, the entity in S1 is destroyed, and in either case the 32-byte frame is
        // popped.
        void FinishAnimation()
        {
            c.RA = 2149141544u;
            RBO1_AnimateEntity(c, m);
            if (c.V0 == 0u)
            {
                c.A0 = c.S1;
                c.RA = 2149141560u;
                DestroyEntity_rbo1(c, m);
            }
            RestoreFrame32();
        }

        // Reverses the prologue's saves from the same three slots and releases the 32 bytes.
        void RestoreFrame32()
        {
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        // Works on the record in S5: initializes it from base+1112, then fills the 12 records that
        // follow it, 188 bytes apart, as type 31 children placed from a 6-byte table at base+2440.
        // It then creates a type 22 record in a fixed slot and goes on to StateWaitPlayerX.
        void StateSpawnPieces()
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1112u;
            c.S1 = c.S5 + 188u;
            c.RA = 2149141684u;
            RBO1_InitializeEntity(c, m);
            c.S3 = 2149056512u;
            c.S3 = c.S3 + 2440u;
            c.S4 = 0u;
            c.S6 = 2147942400u;
            c.S6 = c.S6 + 12430u;
            // S3 walks entry offset 0, S2 entry offset 2 and S2+2 entry offset 4; S0 points at the
            // child's +6 field, so S0-4 is its +2 and S0+42 its +48.
            c.S2 = c.S3 + 2u;
            c.S0 = c.S5 + 194u;
            while (true)
            {
                // Polls the runtime's interrupt state once per pass of this loop.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = 31u;
                c.A1 = c.S1;
                c.RA = 2149141724u;
                RBO1_CreateEntityFromCurrentEntity(c, m);
                c.S4 = c.S4 + 1u;
                c.V0 = mem.ReadU16(c.S2 + 2u);
                c.S1 = c.S1 + 188u;
                // Entry halfword +4 becomes the child's parameter at +48; entry halfwords +0 and
                // +2, minus the global halfwords at +12430 and +12434, become the child's +2 and
                // +6.
                mem.WriteU16(c.S0 + 42u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S3);
                c.V1 = mem.ReadU16(c.S6);
                c.S3 = c.S3 + 6u;
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.S0 - 4u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2);
                c.V1 = mem.ReadU16(c.S6 + 4u);
                c.S2 = c.S2 + 6u;
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.S0, (ushort)c.V0);
                // S4 counts the children created, going from 1 to 12; the loop stops after the
                // 12th.
                c.V0 = (uint)((int)c.S4 < 12 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S0 = c.S0 + 188u;
            }
            c.S0 = c.S0 + 188u;
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 28312u;
            // Type 22 goes into the fixed record whose address is passed in A1; its +2 and +6
            // become 576 and 216 minus the same two global halfwords, so a global of 100 gives
            // 476.
            c.A0 = 22u;
            c.RA = 2149141808u;
            RBO1_CreateEntityFromCurrentEntity(c, m);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 12430u);
            c.V0 = 576u;
            c.V0 = c.V0 - c.V1;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 12434u);
            c.At = 2147942400u;
            mem.WriteU16(c.At + 28314u, (ushort)c.V0);
            c.V0 = 216u;
            c.V0 = c.V0 - c.V1;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 28318u, (ushort)c.V0);
            // Falls straight into the player check on the same call.
            StateWaitPlayerX();
        }

        // Adds the signed global halfwords at +13274 and +12430. The unsigned compare of sum-25
        // against 959 accepts 25 to 983 in one test, because sums below 25 wrap to huge values:
        // 400 + 100 = 500 passes, while 10 fails and leaves the step unchanged.
        void StateWaitPlayerX()
        {
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13274u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12430u);
            c.S0 = c.V1 + c.V0;
            c.V0 = c.S0 - 25u;
            c.V0 = (uint)(c.V0 < 959u ? 1 : 0);
            if (c.V0 == 0u)
            {
                RestoreFrame48();
                return;
            }
            c.V0 = 2149187584u;
            c.V0 = mem.ReadU32(c.V0 + 7964u);
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14372u);
            // On success, sets bit 8 in the shared flag word that StateCheckFlag8 polls, calls the
            // pointer at a fixed word with A0 = 144, and advances the step at S5+44.
            c.V0 = c.V0 | 8u;
            c.At = 2149187584u;
            mem.WriteU32(c.At + 7964u, c.V0);
            c.A0 = 144u;
            c.RA = 2149141932u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            AdvanceStep48();
        }

        // Uses the same sum with the window 321 to 799 (sum-321 < 479); outside it, the step stays
        // and nothing is called.
        void StateWaitPlayerRange()
        {
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13274u);
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12430u);
            c.S0 = c.V1 + c.V0;
            c.V0 = c.S0 - 321u;
            c.V0 = (uint)(c.V0 < 479u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A0 = 8u;
                RestoreFrame48();
                return;
            }
            c.A0 = 8u;
            c.V0 = 2149187584u;
            c.V0 = mem.ReadU32(c.V0 + 7964u);
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14272u);
            // Sets flag bit 1 and calls the pointer at the other fixed word with A0 = 8 and A1 =
            // 2.
            c.V0 = c.V0 | 1u;
            c.At = 2149187584u;
            mem.WriteU32(c.At + 7964u, c.V0);
            c.A1 = 2u;
            c.RA = 2149142016u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            AdvanceStep48();
        }

        // Calls the pointer at a fixed word with no arguments set. A zero result clears the global
        // word +31016, stores 820 at +30992, calls the other pointer with A0 = 820 and advances
        // the step. Either way, the flag-2 check then runs on the same call, so the step can
        // advance twice.
        void StateWaitSound()
        {
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14344u);
            c.RA = 2149142044u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0u)
            {
                c.V0 = 820u;
            }
            else
            {
                c.V0 = 820u;
                c.V1 = 2147745792u;
                c.V1 = mem.ReadU32(c.V1 - 14372u);
                c.At = 2148073472u;
                mem.WriteU32(c.At + 31016u, 0u);
                c.At = 2148073472u;
                mem.WriteU32(c.At + 30992u, c.V0);
                c.A0 = 820u;
                c.RA = 2149142084u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                c.V0 = mem.ReadU16(c.S5 + 44u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S5 + 44u, (ushort)c.V0);
            }
            StateWaitFlag2();
        }

        // Waits for flag bit 2. Once it is set, calls one pointer with A0 = 8 and A1 = 1 and
        // another with A0 = 144, stores 824 at global word +30992, and advances the step.
        void StateWaitFlag2()
        {
            c.V0 = 2149187584u;
            c.V0 = mem.ReadU32(c.V0 + 7964u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u)
            {
                c.A0 = 8u;
                RestoreFrame48();
                return;
            }
            c.A0 = 8u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14272u);
            c.A1 = 1u;
            c.RA = 2149142144u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 144u;
            c.RA = 2149142164u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // The step is read after the calls, so an increment made earlier in the same call is
            // kept.
            c.V0 = mem.ReadU16(c.S5 + 44u);
            c.V1 = 824u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 30992u, c.V1);
            c.V0 = c.V0 + 1u;
            StoreStep48();
        }

        // Advances only once flag bit 4 is set; otherwise it leaves the step for the next call.
        void StateWaitFlag4()
        {
            c.V0 = 2149187584u;
            c.V0 = mem.ReadU32(c.V0 + 7964u);
            c.V0 = c.V0 & 4u;
            if (c.V0 != 0u)
            {
                AdvanceStep48();
                return;
            }
            RestoreFrame48();
        }

        // Asks RBO1_AllocEntity for a free record between the addresses in A0 and A1; when it
        // returns 0, the step stays and the attempt repeats on the next call.
        void StateSpawnChild()
        {
            c.S0 = 128u;
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 12434u);
            c.V0 = 384u;
            // S2 is 384 minus the signed global halfword at +12434 and becomes the child's +6; a
            // global of 100 gives 284.
            c.S2 = c.V0 - c.V1;
            c.RA = 2149142256u;
            RBO1_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0u)
            {
                c.A0 = 32u;
                RestoreFrame48();
                return;
            }
            c.A0 = 32u;
            c.A1 = c.S5;
            c.A2 = c.S1;
            c.RA = 2149142280u;
            // Copies from S5 into the new record as type 32, then sets its +2 to 128, its +6 to S2
            // and its parameter +48 to 5.
            RBO1_CreateEntityFromEntity(c, m);
            c.V0 = 5u;
            mem.WriteU16(c.S1 + 2u, (ushort)c.S0);
            mem.WriteU16(c.S1 + 6u, (ushort)c.S2);
            mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S5 + 44u);
            c.V0 = 1u;
            c.At = 2148073472u;
            // Sets global word +31016 to 1 and +30992 to 824, sets flag bit 16 for StateWaitFlag16
            // to see, and advances S5's step.
            mem.WriteU32(c.At + 31016u, c.V0);
            c.V0 = 824u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 30992u, c.V0);
            c.V0 = 2149187584u;
            c.V0 = mem.ReadU32(c.V0 + 7964u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 | 16u;
            c.At = 2149187584u;
            mem.WriteU32(c.At + 7964u, c.V0);
            mem.WriteU16(c.S5 + 44u, (ushort)c.V1);
            RestoreFrame48();
        }

        // Waits until the pointer at the fixed word returns 0. Then it clears global word +31016,
        // passes the value last stored at +30992 (such as the 824 from StateSpawnChild) to the
        // other pointer, and advances.
        void StateFinishSound()
        {
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14344u);
            c.RA = 2149142376u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0u)
            {
                RestoreFrame48();
                return;
            }
            c.A0 = 2148073472u;
            c.A0 = mem.ReadU32(c.A0 + 30992u);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.At = 2148073472u;
            mem.WriteU32(c.At + 31016u, 0u);
            c.RA = 2149142416u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            AdvanceStep48();
        }

        // Reads S5's step and stores it plus one; StoreStep48 used alone expects V0 to be
        // incremented already.
        void AdvanceStep48()
        {
            c.V0 = mem.ReadU16(c.S5 + 44u);
            c.V0 = c.V0 + 1u;
            StoreStep48();
        }

        void StoreStep48()
        {
            mem.WriteU16(c.S5 + 44u, (ushort)c.V0);
            RestoreFrame48();
        }

        // Pops a 48-byte frame, restoring RA and S0 through S6 from SP+16 to SP+44.
        void RestoreFrame48()
        {
            c.RA = mem.ReadU32(c.SP + 44u);
            c.S6 = mem.ReadU32(c.SP + 40u);
            c.S5 = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }

        // Initializes the record in S0 from base+1244, sets its +86 to 8 and checks flag bit 8 on
        // the same call.
        void StateInitTrigger()
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1244u;
            c.RA = 2149142552u;
            RBO1_InitializeEntity(c, m);
            c.V0 = 8u;
            mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
            StateCheckFlag8();
        }

        // Returns with the step unchanged until flag bit 8 is set; then loads 16 into halfword
        // +128 as the counter StateCountdown uses, and advances.
        void StateCheckFlag8()
        {
            c.V0 = 2149187584u;
            c.V0 = mem.ReadU32(c.V0 + 7964u);
            c.V0 = c.V0 & 8u;
            if (c.V0 == 0u)
            {
                c.V1 = 16u;
                RestoreFrame24();
                return;
            }
            c.V1 = 16u;
            c.V0 = mem.ReadU16(c.S0 + 44u);
            mem.WriteU16(c.S0 + 128u, (ushort)c.V1);
            AdvanceStep24();
        }

        void StateCountdown()
        {
            // Word +8 is 65536 when parameter +48 is 0 and -65536 otherwise.
            c.V0 = mem.ReadU16(c.S0 + 48u);
            if (c.V0 != 0u)
            {
                c.V0 = 4294901760u;
            }
            else
            {
                c.V0 = 4294901760u;
                c.V0 = 65536u;
            }
            mem.WriteU32(c.S0 + 8u, c.V0);
            c.RA = 2149142624u;
            func_80198910(c, m);
            c.A0 = c.S0;
            c.A1 = 8u;
            c.A2 = 8u;
            c.A3 = 5u;
            c.RA = 2149142644u;
            // Checks the player against the record with the arguments 8, 8 and 5 before counting
            // down.
            RBO1_GetPlayerCollisionWith(c, m);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 13928u);
            // The pointer is called with A0 = 1544 only on calls where both low bits of this
            // global word are 0.
            c.V0 = c.V0 & 3u;
            if (c.V0 == 0u)
            {
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 1544u;
                c.RA = 2149142688u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = mem.ReadU16(c.S0 + 128u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S0 + 128u, (ushort)c.V0);
            // Only the low 16 bits are tested: starting from 16, the 16th call reaches 0 and
            // advances, while a counter already at 0 wraps to 65535 and keeps counting.
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                RestoreFrame24();
                return;
            }
            LoadStep24();
        }

        // Runs the same collision check on every call, and advances once flag bit 16, set by
        // StateSpawnChild, appears.
        void StateWaitFlag16()
        {
            c.A0 = c.S0;
            c.A1 = 8u;
            c.A2 = 8u;
            c.A3 = 5u;
            c.RA = 2149142744u;
            RBO1_GetPlayerCollisionWith(c, m);
            c.V0 = 2149187584u;
            c.V0 = mem.ReadU32(c.V0 + 7964u);
            c.V0 = c.V0 & 16u;
            if (c.V0 == 0u)
            {
                RestoreFrame24();
                return;
            }
            LoadStep24();
        }

        void LoadStep24()
        {
            c.V0 = mem.ReadU16(c.S0 + 44u);
            AdvanceStep24();
        }

        // V0 must already hold the current step; the sum is stored at S0+44 and the 24-byte frame
        // is popped.
        void AdvanceStep24()
        {
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            RestoreFrame24();
        }

        // Sets bit 31 of the word at +52 and stores -65536 at +8 when parameter +48 is 0, or 65536
        // otherwise, the reverse of StateCountdown. It calls func_80198910 on each call without
        // changing the step.
        void StateSlide()
        {
            c.V0 = 2147483648u;
            c.V1 = mem.ReadU32(c.S0 + 52u);
            c.A0 = mem.ReadU16(c.S0 + 48u);
            c.V1 = c.V1 | c.V0;
            if (c.A0 == 0u)
            {
                mem.WriteU32(c.S0 + 52u, c.V1);
                c.V0 = 4294901760u;
            }
            else
            {
                mem.WriteU32(c.S0 + 52u, c.V1);
                c.V0 = 65536u;
            }
            mem.WriteU32(c.S0 + 8u, c.V0);
            c.RA = 2149142832u;
            func_80198910(c, m);
            RestoreFrame24();
        }

        // Pops a 24-byte frame, with RA from SP+20 and S0 from SP+16.
        void RestoreFrame24()
        {
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }

    /// <summary>
    /// Pops the same 32-byte frame as RestoreFrame32, restoring RA, S1 and S0 from SP+24, +20 and
    /// +16; it only restores registers and does not call through RA.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_80194C38(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
