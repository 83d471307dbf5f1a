/*
 * Advances a per-object state machine and runs the per-frame update pass over a fixed array of
 * 188-byte object records, using a register context (S registers saved on the stack and restored
 * on exit) and a memory object. EntityWarpSmallRocks_wrp takes the object address in A0 and picks
 * one of six branches from a step halfword at offset 44 through an address table; each branch uses
 * Random_wrp, MoveEntity_wrp and the SoTN_main trigonometry routines, and either keeps the step or
 * writes a new one. Update_wrp_Impl and UpdateStageEntities_wrp walk the record array and decide
 * per record whether to call its update routine through Call, after storing the record address in
 * a shared global word. Update_wrp and HitDetection_wrp run their implementation only when
 * PreHook.Run returns true.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled
{
    public static partial class SoTN_wrp
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWarpSmallRocks_wrp(CpuContext c, IMemory m)
        {
            PSMemory _ = (PSMemory)m;
            // Reserves a 48-byte frame; RA and S0-S3 are saved at offsets 24-40 and reloaded in
            // the same slots before the frame is released at the end.
            c.SP -= 48u;
            _.WriteU32(
                c.SP+32u,
                c.S2);
            // The object address is kept in S2 because A0 is reused as an argument for every call
            // below, and S2 survives those calls via the save/restore.
            c.S2 = c.A0;
            _.WriteU32(
                c.SP+40u,
                c.RA);
            _.WriteU32(
                c.SP+36u,
                c.S3);
            _.WriteU32(
                c.SP+28u,
                c.S1);
            _.WriteU32(
                c.SP+24u,
                c.S0);
            c.V1 = _.ReadU16(c.S2 + 44u);
            c.V0 = c.V1 < 6u ? 1u : 0u;
            // The step times four is the byte offset of a 4-byte entry in the branch table; the
            // comparison result computed just above is overwritten here.
            c.V0 = c.V1 << 2;
            if (c.V0 != 0u || c.V1 < 6u)
            {
            }
            // Steps of 6 or more select no branch, so the method only restores registers.
            if (c.V1 < 6u)
            {
                // The table entry address is base + step*4 + 28304; for step 2 the word at base +
                // 8 + 28304 is read and matched against the case labels below.
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = _.ReadU32(c.At + 28304u);
                uint jumpTarget = c.V0;
                bool nextStep = false;
                // Only the six listed targets are handled inline; which step leads to which target
                // depends on the table contents.
                switch (jumpTarget)
                {
                    case 2149089124u:
                        // InitializeEntity_wrp gets a fixed address in A0; the object itself is
                        // still reached through S2.
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 1220u;
                        c.RA = 2149089140u;
                        InitializeEntity_wrp(c, m);
                        // Byte 25 is set to 4 here; another branch later sets it to 3.
                        c.V0 = 4u;
                        _.WriteU8(
                            c.S2 + 25u,
                            (byte)c.V0);
                        c.RA = 2149089152u;
                        Random_wrp(c, m);
                        // Random_wrp returns 0..255, so offset 30 gets 0..4080 in steps of 16;
                        // another branch adds 32 to it on each call and feeds it to rsin.
                        c.V0 = c.V0 << 4;
                        _.WriteU16(
                            c.S2 + 30u,
                            (ushort)c.V0);
                        c.RA = 2149089164u;
                        Random_wrp(c, m);
                        // The constant is multiplied in 64 bits and HI, shifted right by one with
                        // the sign corrected, gives the quotient by 5, since five times it is then
                        // subtracted. Example: random 13 gives quotient 2, 13 - 10 = 3, plus 1
                        // stores 4. Offset 86 therefore ends up in 1..5.
                        c.V1 = 1717960704u;
                        c.V1 = c.V1 | 26215u;
                        long product = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V1 = (uint)((int)c.V0 >> 31);
                        c.A0 = c.HI;
                        c.A0 = (uint)((int)c.A0 >> 1);
                        c.A0 = c.A0 - c.V1;
                        c.V1 = c.A0 << 2;
                        c.V1 = c.V1 + c.A0;
                        c.V0 = c.V0 - c.V1;
                        c.V1 = 2149056512u;
                        // The global word at base+1608 is read before offset 86 is stored; when it
                        // is zero the branch ends with the step left as it was.
                        c.V1 = _.ReadU32(c.V1 + 1608u);
                        c.V0 = c.V0 + 1u;
                        _.WriteU16(
                            c.S2 + 86u,
                            (ushort)c.V0);
                        if (c.V1 == 0u)
                        {
                            break;
                        }
                        c.RA = 2149089232u;
                        Random_wrp(c, m);
                        // Offset 6 gets 144..175 (random masked to 0..31, plus 144).
                        c.V0 = c.V0 & 31u;
                        c.V0 = c.V0 + 144u;
                        _.WriteU16(
                            c.S2 + 6u,
                            (ushort)c.V0);
                        // The step is set directly to 4, not incremented.
                        c.V0 = 4u;
                        nextStep = true;
                        break;
                    case 2149089252u:
                        c.V0 = 2149056512u;
                        // With the same global word at zero this branch ends without changing the
                        // step, so it is tried again on the next call.
                        c.V0 = _.ReadU32(c.V0 + 1608u);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.RA = 2149089280u;
                        Random_wrp(c, m);
                        // Offset 136 becomes a delay of 0..63 calls, counted down by another
                        // branch before movement starts.
                        c.V0 = c.V0 & 63u;
                        _.WriteU32(
                            c.S2 + 136u,
                            c.V0);
                        c.V0 = _.ReadU16(c.S2 + 44u);
                        // Offset 12 starts at -262144 as a signed word and is raised by 16384 per
                        // call in the branch that follows.
                        c.V1 = 4294705152u;
                        _.WriteU32(
                            c.S2 + 12u,
                            c.V1);
                        // The step is re-read from offset 44 and incremented by one.
                        c.V0 = c.V0 + 1u;
                        nextStep = true;
                        break;
                    case 2149089308u:
                        // While the delay at offset 136 is nonzero it is decremented and nothing
                        // else happens on that call.
                        c.V0 = _.ReadU32(c.S2 + 136u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = c.V0 - 1u;
                            _.WriteU32(
                                c.S2 + 136u,
                                c.V0);
                            break;
                        }
                        c.V0 = c.V0 - 1u;
                        c.RA = 2149089340u;
                        MoveEntity_wrp(c, m);
                        // Offset 12 gains 16384 per call and the branch advances once it exceeds
                        // -65536. From -262144 that takes 13 calls: after 12 calls it is exactly
                        // -65536, which does not pass.
                        c.V1 = _.ReadU32(c.S2 + 12u);
                        c.V0 = 4294901760u;
                        c.V1 = c.V1 + 16384u;
                        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                        _.WriteU32(
                            c.S2 + 12u,
                            c.V1);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        // On advancing, byte 25 becomes 3 and the halfwords at 26 and 28 both
                        // become 256.
                        c.V0 = 3u;
                        _.WriteU8(
                            c.S2 + 25u,
                            (byte)c.V0);
                        c.V0 = _.ReadU16(c.S2 + 44u);
                        c.V1 = 256u;
                        _.WriteU16(
                            c.S2 + 28u,
                            (ushort)c.V1);
                        _.WriteU16(
                            c.S2 + 26u,
                            (ushort)c.V1);
                        c.V0 = c.V0 + 1u;
                        nextStep = true;
                        break;
                    case 2149089396u:
                        // S3 = 128 - (signed offset 6) and S1 = 128 - (signed offset 2); both stay
                        // in saved registers so they are still valid for the distance step after
                        // the trigonometry calls.
                        c.V0 = (uint)(short)_.ReadU16(c.S2 + 6u);
                        c.S1 = 128u;
                        c.S3 = c.S1 - c.V0;
                        c.V0 = (uint)(short)_.ReadU16(c.S2 + 2u);
                        c.A0 = c.S3;
                        c.S1 = c.S1 - c.V0;
                        c.A1 = c.S1;
                        c.RA = 2149089428u;
                        SoTN_main.ratan2(c, m);
                        // The ratan2 result is sign-extended from 16 bits and kept in S0 so the
                        // same angle is passed to both rcos and rsin.
                        c.S0 = c.V0 << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.RA = 2149089444u;
                        SoTN_main.rcos(c, m);
                        c.A0 = c.S0;
                        // The rcos and rsin results are shifted left by 5 and stored at offsets 8
                        // and 12 before MoveEntity_wrp runs.
                        c.V0 = c.V0 << 5;
                        _.WriteU32(
                            c.S2 + 8u,
                            c.V0);
                        c.RA = 2149089460u;
                        SoTN_main.rsin(c, m);
                        c.V0 = c.V0 << 5;
                        _.WriteU32(
                            c.S2 + 12u,
                            c.V0);
                        c.RA = 2149089472u;
                        MoveEntity_wrp(c, m);
                        // Each square is formed in 64 bits, but only the low 32 bits are summed
                        // and passed to SquareRoot0 in A0. Example: offsets giving S3 = 4 and S1 =
                        // 3 pass 25.
                        long squareY = (long)(int)c.S1 * (long)(int)c.S1;
                        c.LO = (uint)squareY;
                        c.HI = (uint)(squareY >> 32);
                        c.V0 = c.LO;
                        long squareX = (long)(int)c.S3 * (long)(int)c.S3;
                        c.LO = (uint)squareX;
                        c.HI = (uint)(squareX >> 32);
                        c.A0 = c.LO;
                        c.A0 = c.V0 + c.A0;
                        c.RA = 2149089504u;
                        SoTN_main.SquareRoot0(c, m);
                        // The SquareRoot0 result is doubled and capped at 256: a result of 200
                        // gives 400, capped to 256; a result of 3 gives 6.
                        c.V1 = c.V0 << 1;
                        c.V0 = ((int)c.V1 < 257) ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = c.V1;
                        }
                        else
                        {
                            c.V1 = 256u;
                            c.V0 = c.V1;
                        }
                        _.WriteU16(
                            c.S2 + 28u,
                            (ushort)c.V0);
                        _.WriteU16(
                            c.S2 + 26u,
                            (ushort)c.V0);
                        // This test uses the capped value in V1, so the object is destroyed only
                        // when the doubled result is below 8. The step is not changed on that
                        // path.
                        c.V0 = ((int)c.V1 < 8) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.A0 = c.S2;
                        c.RA = 2149089556u;
                        DestroyEntity_wrp(c, m);
                        break;
                    case 2149089564u:
                        // Offset 30 grows by 32 per call and wraps at 16 bits when stored; a
                        // sign-extended copy is the rsin argument.
                        c.V0 = _.ReadU16(c.S2 + 30u);
                        c.V0 = c.V0 + 32u;
                        c.A0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.A0 >> 16);
                        _.WriteU16(
                            c.S2 + 30u,
                            (ushort)c.V0);
                        c.RA = 2149089592u;
                        SoTN_main.rsin(c, m);
                        c.V1 = 2149056512u;
                        c.V1 = _.ReadU32(c.V1 + 1608u);
                        // The rsin result times four replaces offset 12 on every call.
                        c.V0 = c.V0 << 2;
                        _.WriteU32(
                            c.S2 + 12u,
                            c.V0);
                        // While the global word at base+1608 is nonzero this branch repeats; once
                        // it is zero, offset 136 is set to 16 and the step advances.
                        if (c.V1 != 0u)
                        {
                            break;
                        }
                        c.V0 = _.ReadU16(c.S2 + 44u);
                        c.V1 = 16u;
                        _.WriteU32(
                            c.S2 + 136u,
                            c.V1);
                        c.V0 = c.V0 + 1u;
                        nextStep = true;
                        break;
                    case 2149089632u:
                        // Offset 136 is decremented on each call; starting from 16, the positional
                        // sound with argument 1604 plays on the 16th call, when it reaches zero.
                        c.V0 = _.ReadU32(c.S2 + 136u);
                        c.V0 = c.V0 - 1u;
                        _.WriteU32(
                            c.S2 + 136u,
                            c.V0);
                        if (c.V0 == 0u)
                        {
                            c.A0 = 1604u;
                            c.RA = 2149089660u;
                            PlaySfxPositional_wrp(c, m);
                        }
                        c.RA = 2149089668u;
                        MoveEntity_wrp(c, m);
                        c.V0 = _.ReadU32(c.S2 + 12u);
                        // Offset 12 gains 12288 per call after MoveEntity_wrp.
                        c.V0 = c.V0 + 12288u;
                        _.WriteU32(
                            c.S2 + 12u,
                            c.V0);
                        c.V0 = (uint)(short)_.ReadU16(c.S2 + 6u);
                        // Adds signed offset 6, a signed global halfword, and 5; a sum below 209
                        // ends the call with the step unchanged.
                        c.V1 = 2147942400u;
                        c.V1 = (uint)(short)_.ReadU16(c.V1 + 12434u);
                        c.V0 = c.V0 + c.V1;
                        c.S3 = c.V0 + 5u;
                        c.V0 = ((int)c.S3 < 209) ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.V0 = 203u;
                            break;
                        }
                        // Otherwise offset 6 is set to 203 minus the global halfword and the step
                        // becomes 1. Example: global 10 and offset 200 give 215, so offset 6
                        // becomes 193.
                        c.V0 = 203u;
                        c.V0 = c.V0 - c.V1;
                        _.WriteU16(
                            c.S2 + 6u,
                            (ushort)c.V0);
                        c.V0 = 1u;
                        nextStep = true;
                        break;
                    default:
                        // Any table value other than the six targets is handed to the dispatcher,
                        // and the method returns right after.
                        Call(c, m, c.V0);
                        return;
                }
                // Only branches that set nextStep write V0 into the step halfword; every other
                // branch leaves the step as it was.
                if (nextStep)
                {
                    _.WriteU16(
                        c.S2 + 44u,
                        (ushort)c.V0);
                }
            }
            c.RA = _.ReadU32(c.SP + 40u);
            c.S3 = _.ReadU32(c.SP + 36u);
            c.S2 = _.ReadU32(c.SP + 32u);
            c.S1 = _.ReadU32(c.SP + 28u);
            c.S0 = _.ReadU32(c.SP + 24u);
            c.SP = c.SP + 48u;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Random_wrp(CpuContext c, IMemory m)
        {
            PSMemory _ = (PSMemory)m;
            // The seed word is updated in place, so every call advances one shared sequence.
            c.V1 = 2148073472u;
            c.V1 = _.ReadU32(
                c.V1+30904u);
            // These steps multiply the seed by 257 and then by 65537, a combined multiplier of
            // 16843009 modulo 2^32, then add 1.
            c.V0 = c.V1 << 8;
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.At = 2148073472u;
            _.WriteU32(
                c.At+30904u,
                c.V0);
            // Only the top 8 bits are returned, so V0 is 0..255. Example: seed 1 becomes 16843010
            // and returns 1.
            c.V0 = c.V0 >> 24;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Update_wrp(CpuContext c, IMemory m)
        {
            // Update_wrp_Impl runs only when the pre-hook returns true.
            if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) { return; }
            Update_wrp_Impl(c, m);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Update_wrp_Impl(CpuContext c, IMemory m)
        {
            PSMemory _ = (PSMemory)m;
            c.SP -= 40u;
            c.A0 = 0u;
            // A2 is the base of a 32-entry halfword table; adding A1 = 65535 and storing 16 bits
            // subtracts one.
            c.A2 = 2149122048u;
            c.A2 = c.A2 + 18216u;
            c.A1 = 65535u;
            _.WriteU32(
                c.SP+32u,
                c.RA);
            _.WriteU32(
                c.SP+28u,
                c.S1);
            _.WriteU32(
                c.SP+24u,
                c.S0);
            c.V0 = c.A0 << 16;
            while (true) 
            {
                Interrupts.Poll(c, m);
                // A0 shifted up 16 and arithmetically down 15 gives A0*2, the byte offset of entry
                // A0; entry 5 is at offset 10.
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V1 = c.V0 + c.A2;
                c.V0 = _.ReadU16(c.V1);
                // Zero entries are skipped, so each counter stops at zero instead of wrapping; a
                // value of 3 becomes 2.
                if (c.V0 != 0u)
                {
                    c.V0 = _.ReadU16(c.V1);
                    c.V0 = c.V0 + c.A1;
                    _.WriteU16(
                        c.V1,
                        (ushort)c.V0);
                }

                c.V0 = c.A0 + 1u;
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // The loop covers indices 0 through 31.
                c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }

                c.V0 = c.A0 << 16;
            }
            c.V0 = c.A0 << 16;

            c.V1 = 2148073472u;
            c.V1 = c.V1 + 29712u;
            // When this nonzero countdown word reaches zero on this pass, the routine whose
            // address is stored at a second global is called with A0 taken from the word 4 bytes
            // after the countdown.
            c.V0 = _.ReadU32(c.V1);
            if (c.V0 != 0u)
            {
                c.V0 = c.V0 - 1u;
                _.WriteU32(
                    c.V1,
                    c.V0);
                if (c.V0 == 0u)
                {
                    c.A0 = 2148073472u;
                    c.A0 = _.ReadU32(c.A0 + 29716u);
                    c.V0 = 2147745792u;
                    c.V0 = _.ReadU32(c.V0 - 14412u);
                    c.RA = 2149089980u;
                    Call(c, m, c.V0);
                }
            }

            // S1 walks the record array from its first record until it reaches the end address. S0
            // = S1 + 72, so S0-32 is record+40, S0-28 is record+44 and S0-20 is record+52.
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 25304u;
            c.V0 = 2148007936u;
            c.V0 = c.V0 - 4136u;
            c.V0 = (c.S1 < c.V0) ? 1u : 0u;

            c.S0 = c.S1 + 72u;
            // If the start address is not below the end, no record is visited.
            if (c.V0 != 0u)
            {
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // A zero word at record+40 (the routine address passed to Call) marks an
                    // unused slot, which is skipped.
                    c.V0 = _.ReadU32(c.S0 - 32u);
                    if (c.V0 != 0u)
                    {
                        bool destroy = false;
                        bool update = true;
                        c.V0 = _.ReadU16(c.S0 - 28u);
                        // A record whose step halfword is zero goes straight to the update call
                        // without any flag checks.
                        if (c.V0 != 0u)
                        {
                            c.A1 = _.ReadU32(c.S0 - 20u);

                            // The flags word at record+52 with its sign bit clear skips the range
                            // check; V0 then holds the bit-25 mask used below.
                            if ((int)c.A1 >= 0)
                            {
                                c.V0 = 33554432u;
                            }
                            else
                            {
                                // Bit 30 selects the narrow window, otherwise the wide one; a
                                // record outside its window is destroyed.
                                c.V0 = 1073741824u;
                                c.V0 = c.A1 & c.V0;
                                c.A0 = _.ReadU16(c.S0 - 70u);
                                c.V1 = _.ReadU16(c.S0 - 66u);
                                if (c.V0 != 0u)
                                {
                                    // Adding 64 and masking to 16 bits turns a signed range test
                                    // into one unsigned test: offset 2 passes only for -64..320
                                    // (value 320 gives 384 < 385), and offset 6 for -64..288.
                                    c.V0 = c.A0 + 64u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (c.V0 < 385u) ? 1u : 0u;
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = c.V1 + 64u;
                                        destroy = true;
                                    }
                                    else
                                    {
                                        c.V0 = c.V1 + 64u;
                                        c.V0 = c.V0 & 65535u;
                                        c.V0 = (c.V0 < 353u) ? 1u : 0u;
                                        destroy = c.V0 == 0u;
                                        c.V0 = 33554432u;
                                    }
                                }
                                else
                                {
                                    // Wide window: offset 2 in -128..384 and offset 6 in
                                    // -128..352.
                                    c.V0 = c.A0 + 128u;
                                    c.V0 = c.V0 & 65535u;
                                    c.V0 = (c.V0 < 513u) ? 1u : 0u;
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = c.V1 + 128u;
                                        destroy = true;
                                    }
                                    else
                                    {
                                        c.V0 = c.V1 + 128u;
                                        c.V0 = c.V0 & 65535u;
                                        c.V0 = (c.V0 < 481u) ? 1u : 0u;
                                        destroy = c.V0 == 0u;
                                        c.V0 = 33554432u;
                                    }
                                }
                            }

                            if (!destroy)
                            {
                                // With bit 25 set, the record is destroyed when signed (offset 6 +
                                // global halfword at 12434) exceeds the global halfword at 12456
                                // times 256 plus 128. A value of 2 gives a limit of 640.
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = _.ReadU16(c.S0 - 66u);
                                    c.A0 = 2147942400u;
                                    c.A0 = _.ReadU16(c.A0 + 12434u);
                                    c.V1 = 2147942400u;
                                    c.V1 = _.ReadU16(c.V1 + 12456u);

                                    c.V0 = c.V0 + c.A0;
                                    c.V1 = c.V1 << 8;
                                    c.V1 = c.V1 + 128u;
                                    c.V0 = c.V0 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V1 = c.V1 << 16;
                                    c.V1 = (uint)((int)c.V1 >> 16);
                                    c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                                    destroy = c.V1 != 0u;
                                }
                                // V0 now holds the low four flag bits, used below as a counter.
                                c.V0 = c.A1 & 15u;
                            }

                            if (destroy)
                            {
                                // A destroyed record is passed in A0 and not updated this pass.
                                c.A0 = c.S1;
                                c.RA = 2149090236u;
                                DestroyEntity_wrp(c, m);
                                update = false;
                            }
                            else
                            {
                                c.V1 = c.A1 & 1u;
                                if (c.V0 != 0u)
                                {
                                    // The index is ((byte at record+73) << 1 | flags bit 0) << 1.
                                    // Byte 3 with bit 0 set gives 14, so the halfword at table
                                    // offset 14 goes to record+22.
                                    c.V0 = _.ReadU8(c.S0 + 1u);
                                    c.V0 = c.V0 << 1;
                                    c.V0 = c.V0 | c.V1;
                                    c.V0 = c.V0 << 1;
                                    c.V1 = _.ReadU32(c.S0 - 20u);
                                    c.At = 2149056512u;
                                    c.At = c.At + c.V0;
                                    c.V0 = _.ReadU16(c.At + 1680u);
                                    // The whole flags word is decremented, which counts down its
                                    // low nibble. When the nibble reaches zero, the halfword at
                                    // record+106 is moved into record+22 and cleared.
                                    c.V1 = c.V1 - 1u;
                                    _.WriteU32(
                                        c.S0 - 20u,
                                        c.V1);
                                    c.V1 = c.V1 & 15u;
                                    _.WriteU16(
                                        c.S0 - 50u,
                                        (ushort)c.V0);
                                    if (c.V1 == 0u)
                                    {
                                        c.V0 = _.ReadU16(c.S0 + 34u);
                                        _.WriteU16(
                                            c.S0 + 34u,
                                            (ushort)0);
                                        _.WriteU16(
                                            c.S0 - 50u,
                                            (ushort)c.V0);
                                    }
                                }

                                c.V0 = 536870912u;
                                c.V0 = c.A1 & c.V0;
                                // Bit 29 set with bit 28 clear applies the narrow window; a record
                                // outside it is skipped for this pass but not destroyed.
                                if (c.V0 != 0u)
                                {
                                    c.V0 = 268435456u;
                                    c.V0 = c.A1 & c.V0;
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = _.ReadU16(c.S0 - 70u);
                                        c.V0 = c.V0 + 64u;
                                        c.V0 = c.V0 & 65535u;
                                        c.V0 = (c.V0 < 385u) ? 1u : 0u;
                                        if (c.V0 == 0u)
                                        {
                                            update = false;
                                        }
                                        else
                                        {
                                            c.V0 = _.ReadU16(c.S0 - 66u);
                                            c.V0 = c.V0 + 64u;
                                            c.V0 = c.V0 & 65535u;
                                            c.V0 = (c.V0 < 353u) ? 1u : 0u;
                                            update = c.V0 != 0u;
                                        }
                                    }
                                }

                                if (update)
                                {
                                    // A nonzero signed halfword at record+88 is decremented, and
                                    // the record is then updated only if flag bit 20 is set.
                                    c.V0 = (uint)(short)_.ReadU16(c.S0 + 16u);
                                    c.V1 = c.V0;
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = c.V1 - 1u;
                                        _.WriteU16(
                                            c.S0 + 16u,
                                            (ushort)c.V0);
                                        c.V0 = 1048576u;
                                        c.V0 = c.A1 & c.V0;
                                        update = c.V0 != 0u;
                                    }
                                }

                                if (update)
                                {
                                    c.V0 = 2148073472u;
                                    // While this global word is nonzero, a record updates only if
                                    // it has flag bit 0x2000 or 0x100, or has bit 0x200 and the
                                    // low two bits of another global word are zero.
                                    c.V0 = _.ReadU32(c.V0 + 29692u);
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = c.A1 & 8448u;
                                        if (c.V0 == 0u)
                                        {
                                            c.V0 = c.A1 & 512u;
                                            if (c.V0 == 0u)
                                            {
                                                update = false;
                                            }
                                            else
                                            {
                                                c.V0 = 2147745792u;
                                                c.V0 = _.ReadU32(c.V0 - 14140u);
                                                c.V0 = c.V0 & 3u;
                                                update = c.V0 == 0u;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (update)
                        {
                            // The record address is stored in a global word before the call, so
                            // the update routine and code it reaches can find the current record
                            // there. It is also passed in A0.
                            c.V0 = _.ReadU32(c.S0 - 32u);
                            c.At = 2147942400u;
                            _.WriteU32(
                                c.At - 15432u,
                                c.S1);
                            c.A0 = c.S1;
                            c.RA = 2149090524u;
                            Call(c, m, c.V0);
                            // After the update routine returns, the halfword at record+68 and the
                            // byte at record+72 are cleared.
                            _.WriteU16(
                                c.S0 - 4u,
                                (ushort)0);
                            _.WriteU8(
                                c.S0,
                                (byte)0);
                        }
                    }
                    // Records are 188 bytes apart; S1 and S0 advance together so the S0-relative
                    // offsets stay aligned.
                    c.S1 = c.S1 + 188u;
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 - 4136u;
                    c.V0 = (c.S1 < c.V0) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }

                    c.S0 = c.S0 + 188u;
                }
                c.S0 = c.S0 + 188u;
            }
            c.RA = _.ReadU32(c.SP + 32u);
            c.S1 = _.ReadU32(c.SP + 28u);
            c.S0 = _.ReadU32(c.SP + 24u);
            c.SP = c.SP + 40u;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateStageEntities_wrp(CpuContext c, IMemory m)
        {
            PSMemory _ = (PSMemory)m;
            // Reserves a 32-byte frame holding RA and S0-S2, restored in the same slots at the
            // end.
            c.SP -= 32u;
            _.WriteU32(
                c.SP+20u,
                c.S1);
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 25304u;
            c.V0 = 2148007936u;
            c.V0 = c.V0 - 4136u;
            c.V0 = (c.S1 < c.V0) ? 1u : 0u;
            _.WriteU32(
                c.SP+28u,
                c.RA);
            _.WriteU32(
                c.SP+24u,
                c.S2);
            _.WriteU32(
                c.SP+16u,
                c.S0);
            if (c.V0 != 0u)
            {
                // S2 is the base of the same halfword table that Update_wrp_Impl indexes at
                // base+1680.
                c.S2 = 2149056512u;
                c.S2 = c.S2 + 1680u;
                c.S0 = c.S1 + 72u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = _.ReadU32(c.S0 - 32u);
                    if (c.V0 != 0u)
                    {
                        bool update = true;
                        // As in Update_wrp_Impl, a zero step goes straight to the update call; no
                        // range window or destroy check is applied in this pass.
                        c.V0 = _.ReadU16(c.S0 - 28u);
                        if (c.V0 == 0u)
                        {
                            c.V0 = 65536u;
                        }
                        else
                        {
                            // With a nonzero step, only records whose flags have bit 16 set are
                            // updated; the rest are skipped.
                            c.V0 = 65536u;
                            c.V1 = _.ReadU32(c.S0 - 20u);
                            c.V0 = c.V1 & c.V0;
                            if (c.V0 == 0u)
                            {
                                c.V0 = c.V1 & 15u;
                                update = false;
                            }
                            else
                            {
                                c.V0 = c.V1 & 15u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = _.ReadU8(c.S0 + 1u);
                                    // Bit 0 for the table index comes from the halfword read of
                                    // record+52, combined with (byte at record+73) << 1, then
                                    // doubled.
                                    c.V1 = _.ReadU16(c.S0 - 20u);

                                    c.V0 = c.V0 << 1;
                                    c.V1 = c.V1 & 1u;
                                    c.V0 = c.V0 | c.V1;
                                    c.V0 = c.V0 << 1;
                                    c.V0 = c.V0 + c.S2;
                                    c.V1 = _.ReadU32(c.S0 - 20u);
                                    c.V0 = _.ReadU16(c.V0);
                                    c.V1 = c.V1 - 1u;
                                    _.WriteU32(
                                        c.S0 - 20u,
                                        c.V1);
                                    // The low nibble is decremented as in Update_wrp_Impl; when it
                                    // reaches zero, the table value is replaced by the halfword at
                                    // record+106, which is then cleared.
                                    c.V1 = c.V1 & 15u;
                                    if (c.V1 != 0u)
                                    {
                                        _.WriteU16(
                                            c.S0 - 50u,
                                            (ushort)c.V0);
                                    }
                                    else
                                    {
                                        _.WriteU16(
                                            c.S0 - 50u,
                                            (ushort)c.V0);
                                        c.V0 = _.ReadU16(c.S0 + 34u);
                                        _.WriteU16(
                                            c.S0 + 34u,
                                            (ushort)0);
                                        _.WriteU16(
                                            c.S0 - 50u,
                                            (ushort)c.V0);
                                    }
                                }
                            }
                        }

                        if (update)
                        {
                            // The update call stores the record address in the same global word,
                            // passes it in A0, and clears record+68 and record+72 afterwards, as
                            // in Update_wrp_Impl.
                            c.V0 = _.ReadU32(c.S0 - 32u);
                            c.At = 2147942400u;
                            _.WriteU32(
                                c.At - 15432u,
                                c.S1);
                            c.A0 = c.S1;
                            c.RA = 2149090784u;
                            Call(c, m, c.V0);

                            _.WriteU16(
                                c.S0 - 4u,
                                (ushort)0);
                            _.WriteU8(
                                c.S0,
                                (byte)0);
                        }
                    }
                    c.S1 = c.S1 + 188u;
                    c.V0 = 2148007936u;
                    c.V0 = c.V0 - 4136u;
                    c.V0 = (c.S1 < c.V0) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.S0 = c.S0 + 188u;
                }
                c.S0 = c.S0 + 188u;
            }
            c.RA = _.ReadU32(c.SP + 28u);
            c.S2 = _.ReadU32(c.SP + 24u);
            c.S1 = _.ReadU32(c.SP + 20u);
            c.S0 = _.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HitDetection_wrp(CpuContext c, IMemory m)
        {
            // HitDetection_wrp_Impl runs only when the pre-hook returns true.
            if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) { return; }
            HitDetection_wrp_Impl(c, m);
        }
    }
}
