/*
 * Advances one record per call through a step machine. The halfword at offset 44 of the record
 * passed in A0 picks a case through a jump table of addresses, and the halfword at offset 46 acts
 * as each case's counter or sub-selector. Most cases call the routine at 2149301340 through
 * Dispatcher.Call with a table pointer and the record, read the player's side and distance, update
 * the word at offset 8, and choose the next step with SetStep_no2. Ordinary paths end at L43,
 * which copies one row of a byte table selected by offset 86 before the 48-byte frame is unwound.
 * Labels L45 to L57 are reached from the second jump table; they work on S2, build and move chains
 * of 52-byte records through the geometry calls of SoTN_main, and unwind a 232-byte frame instead.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no2 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityOwlKnight_no2(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException unless m is a PSMemory, so callers must pass that
        // concrete memory type.
        PSMemory memory = (PSMemory)m;
        // Opens a 48-byte frame. Offsets 32 to 44 hold the saved registers, and offsets 16, 20 and
        // 24 are filled just before each EntityGreyPuffSpawner_no2 call as its stack-passed
        // arguments.
        c.SP -= (48);
        memory.WriteU32(c.SP + 36, c.S1);
        // S1 carries the record pointer for the rest of the function. Every field access below is
        // an offset from it, while A0 is reused for call arguments.
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 44, c.RA);
        memory.WriteU32(c.SP + 40, c.S2);
        memory.WriteU32(c.SP + 32, c.S0);
        // Bit 8 of the halfword at offset 128 requests step 13, but only while bit 256 of the word
        // at offset 52 is clear. With bit 256 set, the request stays pending and control jumps
        // straight to the bit-256 handling at L0.
        c.V0 = (ushort)memory.ReadU16(c.S1 + 128);
        c.V0 = (uint)(c.V0 & 8);
        if (c.V0 != 0) {
            c.V0 = (uint)memory.ReadU32(c.S1 + 52);
            c.V0 = (uint)(c.V0 & 256);
            if (c.V0 != 0)
                goto L0;
            c.A0 = 13;
            c.RA = 2149341476;
            SetStep_no2(c, memory);
            c.V0 = (ushort)memory.ReadU16(c.S1 + 128);
            // The XOR clears bit 8, which is known to be set here, so the request is consumed
            // exactly once.
            c.V0 = (uint)(c.V0 ^ 8);
            memory.WriteU16(c.S1 + 128, (ushort)c.V0);
        }
        // Reached with bit 8 clear or just consumed. Without bit 256, the destroy block is
        // skipped.
        c.V0 = (uint)memory.ReadU32(c.S1 + 52);
        c.V0 = (uint)(c.V0 & 256);
        if (c.V0 == 0)
            goto L1;
    L0:
        c.V0 = (ushort)memory.ReadU16(c.S1 + 44);
        // Only steps below 17 are diverted, so this block stops repeating once the step is 17 or
        // higher, even while bit 256 stays set. For example, step 9 enters and step 17 does not.
        c.V0 = (uint)(c.V0 < 17 ? 1 : 0);
        if (c.V0 != 0) {
            // Destroys the record at S1 + 188, the same slot that the initialising case at L2
            // fills with CreateEntityFromEntity_no2.
            c.A0 = c.S1 + 188;
            c.RA = 2149341540;
            DestroyEntity_no2(c, memory);
            c.A0 = 1941;
            // S1 - 60 equals (S1 - 188) + 128. Bit 32 is ORed in here, and other cases OR bits 1,
            // 2, 4, 8, 16 and 64 into the same halfword.
            c.V0 = (ushort)memory.ReadU16(c.S1 - 60);
            c.V1 = 96;
            // Offset 60 is zeroed and offset 130 set to 96. Offset 130 is the countdown that the
            // case at L40 decrements, ending in sound 1650 and step 18 when it reaches zero.
            memory.WriteU16(c.S1 + 60, 0);
            memory.WriteU16(c.S1 + 130, (ushort)c.V1);
            c.V0 = (uint)(c.V0 | 32);
            memory.WriteU16(c.S1 - 60, (ushort)c.V0);
            c.RA = 2149341572;
            PlaySfxPositional_no2(c, memory);
            c.A0 = 17;
            c.RA = 2149341580;
            SetStep_no2(c, memory);
        }
    // A step of 33 or more matches no table entry and goes straight to the common tail. V0 = step
    // * 4 is computed on both paths, but only the in-range path uses it for the lookup.
    L1:
        c.V1 = (ushort)memory.ReadU16(c.S1 + 44);
        c.V0 = (uint)(c.V1 < 33 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L43;
        }
        c.V0 = c.V1 << 2;
        // The table starts at 2149253120 + 12544 with four bytes per step. For example, step 5
        // reads the word at 2149253120 + 12564.
        c.At = 2149253120;
        c.At += c.V0;
        c.V0 = (uint)memory.ReadU32(c.At + 12544);
        // Each table word is matched against known addresses. A word that matches none is run
        // through Dispatcher.Call, and the function returns at once without reaching the common
        // tail at L43.
        switch (c.V0) {
            case 2149342852: goto L14;
            case 2149345564: goto L40;
            case 2149342424: goto L11;
            case 2149345140: goto L33;
            case 2149342076: goto L7;
            case 2149342136: goto L8;
            case 2149345060: goto L32;
            case 2149343052: goto L15;
            case 2149342496: goto L13;
            case 2149344072: goto L22;
            case 2149343560: goto L19;
            case 2149344312: goto L23;
            // This entry goes straight to the common tail, so that step does nothing but refresh
            // offsets 16, 18, 70 and 71.
            case 2149345968: goto L43;
            case 2149342252: goto L9;
            case 2149341908: goto L6;
            case 2149341736: goto L4;
            case 2149341624: goto L2;
            case 2149341700: goto L3;
            case 2149345756: goto L41;
            case 2149345804: goto L42;
            default:
                Dispatcher.Call(c, memory, c.V0);
                return;
        }
    // Initialising case. It sets up the record from the table at 2149056512 + 2236, then calls
    // CreateEntityFromEntity_no2 with 43, this record, and the slot at S1 + 188.
    L2:
        c.A0 = 2149056512;
        c.A0 += 2236;
        c.RA = 2149341640;
        InitializeEntity_no2(c, memory);
        c.A0 = 43;
        c.A1 = c.S1;
        c.A2 = c.S1 + 188;
        c.RA = 2149341656;
        CreateEntityFromEntity_no2(c, memory);
        // Offset 16 becomes 0xFFFF (−1 as a signed halfword), and offset 36 drops by 2 (10 becomes
        // 8). Both are plain halfword writes that wrap on underflow.
        c.V0 = (ushort)memory.ReadU16(c.S1 + 36);
        c.V1 = 4294967295;
        memory.WriteU16(c.S1 + 16, (ushort)c.V1);
        c.V0 = (uint)(c.V0 - 2);
        memory.WriteU16(c.S1 + 36, (ushort)c.V0);
        c.RA = 2149341680;
        // The low bit of GetSideToPlayer_no2's result is inverted and stored at offset 20 and at
        // S1 - 168, which is offset 20 of the record 188 bytes earlier. Many cases below repeat
        // this invert-and-store at offset 20.
        GetSideToPlayer_no2(c, memory);
        c.V0 = (uint)(c.V0 & 1);
        c.V0 = (uint)(c.V0 ^ 1);
        memory.WriteU16(c.S1 + 20, (ushort)c.V0);
        memory.WriteU16(c.S1 - 168, (ushort)c.V0);
        goto L43;
    // Runs UnkCollisionFunc3_no2 with the table at +7336. Bit 0 of its result moves the record to
    // step 2 through L12; otherwise the step is kept.
    L3:
        c.A0 = 2149056512;
        c.A0 += 7336;
        c.RA = 2149341716;
        UnkCollisionFunc3_no2(c, memory);
        c.V0 = (uint)(c.V0 & 1);
        if (c.V0 != 0)
            goto L12;
        goto L43;
    // Runs the sequence at +7360, faces the player, then branches on the substep at offset 46.
    // Substep 0 checks range, substep 1 continues at L5, and any other value only reaches the
    // tail.
    L4:
        c.A0 = 2149056512;
        c.A0 += 7360;
        c.A1 = c.S1;
        c.RA = 2149341752;
        Dispatcher.Call(c, memory, 2149301340);
        c.RA = 2149341760;
        GetSideToPlayer_no2(c, memory);
        c.V0 = (uint)(c.V0 & 1);
        c.V1 = (ushort)memory.ReadU16(c.S1 + 46);
        c.V0 = (uint)(c.V0 ^ 1);
        memory.WriteU16(c.S1 + 20, (ushort)c.V0);
        // Both branches store the same side value to S1 - 168; only the continuation differs.
        if (c.V1 == 0) {
            memory.WriteU16(c.S1 - 168, (ushort)c.V0);
        } else {
            memory.WriteU16(c.S1 - 168, (ushort)c.V0);
            c.V0 = 1;
            if (c.V1 != c.V0)
                goto L43;
            goto L5;
        }
        c.RA = 2149341812;
        GetDistanceToPlayerX_no2(c, memory);
        // Shifting left and then arithmetically right by 16 sign-extends the low halfword. A
        // result of 0xFFFF therefore counts as −1 and passes the under-104 test.
        c.V0 = (uint)(c.V0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 104 ? 1 : 0);
        if (c.V0 == 0)
            goto L43;
        c.RA = 2149341840;
        // The Y distance is compared as a full 32-bit signed value, without the halfword sign
        // extension used for X.
        GetDistanceToPlayerY_no2(c, memory);
        c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
        if (c.V0 == 0)
            goto L43;
        // In range on both axes, bit 1 is set at S1 - 60 and the substep becomes 1, so the next
        // frame continues at L5.
        c.V1 = (ushort)memory.ReadU16(c.S1 + 46);
        c.V0 = (ushort)memory.ReadU16(c.S1 - 60);
        c.V1 = (uint)(c.V1 + 1);
        c.V0 = (uint)(c.V0 | 1);
        memory.WriteU16(c.S1 - 60, (ushort)c.V0);
        memory.WriteU16(c.S1 + 46, (ushort)c.V1);
        goto L43;
    // Consumes bit 2 of offset 128. When it is set, it is cleared by the XOR stored at L20 and the
    // step becomes 3. When it is clear, the XOR result is dropped and nothing changes.
    L5:
        c.V1 = (ushort)memory.ReadU16(c.S1 + 128);
        c.V0 = (uint)(c.V1 & 2);
        if (c.V0 == 0) {
            c.V0 = (uint)(c.V1 ^ 2);
            goto L43;
        }
        c.V0 = (uint)(c.V1 ^ 2);
        goto L20;
    // Runs the sequence at +7368; a zero result selects step 12. The substep and frame checks
    // below still run in this same call.
    L6:
        c.A0 = 2149056512;
        c.A0 += 7368;
        c.A1 = c.S1;
        c.RA = 2149341924;
        Dispatcher.Call(c, memory, 2149301340);
        if (c.V0 == 0) {
            c.A0 = 12;
            c.RA = 2149341940;
            SetStep_no2(c, memory);
        }
        // Acts only on substep 0 with the halfword at offset 80 equal to 4. The substep then
        // advances, so the sound and flag below fire once.
        c.V0 = (ushort)memory.ReadU16(c.S1 + 46);
        if (c.V0 != 0) {
            c.V0 = 4;
            goto L43;
        }
        c.V0 = 4;
        c.V1 = (ushort)memory.ReadU16(c.S1 + 80);
        if (c.V1 != c.V0)
            goto L43;
        // Takes the difference between offset 2 of the record 188 bytes earlier (S1 - 186) and the
        // global halfword at 2147942400 + 13274, then its absolute value in S0.
        c.V0 = (ushort)memory.ReadU16(c.S1 - 186);
        c.V1 = 2147942400;
        c.V1 = (ushort)memory.ReadU16(c.V1 + 13274);
        c.V1 = (uint)(c.V0 - c.V1);
        c.V0 = (uint)(c.V1 << 16);
        // The sign is tested on the value shifted left 16, so only the low halfword matters. For
        // example, 0x10 − 0x20 is −16 and is negated to 16.
        if ((int)c.V0 >= 0) {
            c.S0 = c.V1;
        } else {
            c.S0 = c.V1;
            c.S0 = (uint)(0 - c.V1);
        }
        c.V0 = (uint)(c.S0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        // An absolute difference under 81 sets bit 4 at S1 - 60, otherwise bit 2. Sound 1938 then
        // plays, and the substep advances through L27.
        c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = (ushort)memory.ReadU16(c.S1 - 60);
            c.V0 = (uint)(c.V0 | 2);
        } else {
            c.V0 = (ushort)memory.ReadU16(c.S1 - 60);
            c.V0 = (uint)(c.V0 | 4);
        }
        memory.WriteU16(c.S1 - 60, (ushort)c.V0);
        c.A0 = 1938;
        c.RA = 2149342064;
        PlaySfxPositional_no2(c, memory);
        c.V0 = (ushort)memory.ReadU16(c.S1 + 46);
        c.V0 = (uint)(c.V0 + 1);
        goto L27;
    // Reads the X distance before facing the player. Under 64 selects step 4; otherwise L10
    // selects step 11.
    L7:
        c.RA = 2149342084;
        GetDistanceToPlayerX_no2(c, memory);
        c.S0 = c.V0;
        c.RA = 2149342092;
        GetSideToPlayer_no2(c, memory);
        c.V0 = (uint)(c.V0 & 1);
        c.V0 = (uint)(c.V0 ^ 1);
        c.S0 = (uint)(c.S0 << 16);
        c.S0 = (uint)((int)c.S0 >> 16);
        c.S0 = (uint)((int)c.S0 < 64 ? 1 : 0);
        if (c.S0 == 0) {
            memory.WriteU16(c.S1 + 20, (ushort)c.V0);
            goto L10;
        }
        memory.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.A0 = 4;
        c.RA = 2149342128;
        SetStep_no2(c, memory);
        goto L43;
    // Substep 0 plays sound 1546 and bumps the substep, so the sound plays only on the first frame
    // of this step.
    L8:
        c.V0 = (ushort)memory.ReadU16(c.S1 + 46);
        if (c.V0 == 0) {
            c.A0 = 1546;
            c.RA = 2149342160;
            PlaySfxPositional_no2(c, memory);
            c.V0 = (ushort)memory.ReadU16(c.S1 + 46);
            c.V0 = (uint)(c.V0 + 1);
            memory.WriteU16(c.S1 + 46, (ushort)c.V0);
        }
        c.A0 = 2149056512;
        c.A0 += 7448;
        c.A1 = c.S1;
        c.RA = 2149342192;
        Dispatcher.Call(c, memory, 2149301340);
        // A nonzero result keeps the step. Once it returns zero, an X distance under 81 selects
        // step 8 at L18, and anything farther selects step 10 at L16.
        if (c.V0 != 0)
            goto L43;
        c.RA = 2149342208;
        GetDistanceToPlayerX_no2(c, memory);
        c.S0 = c.V0;
        c.RA = 2149342216;
        GetSideToPlayer_no2(c, memory);
        c.V0 = (uint)(c.V0 & 1);
        c.V0 = (uint)(c.V0 ^ 1);
        c.S0 = (uint)(c.S0 << 16);
        c.S0 = (uint)((int)c.S0 >> 16);
        c.S0 = (uint)((int)c.S0 < 81 ? 1 : 0);
        if (c.S0 == 0) {
            memory.WriteU16(c.S1 + 20, (ushort)c.V0);
            goto L16;
        }
        memory.WriteU16(c.S1 + 20, (ushort)c.V0);
        goto L18;
    // Plays the same one-time sound as L8, then runs the sequence at +7536. After it returns zero,
    // the record faces the player and picks its next step by distance.
    L9:
        c.V0 = (ushort)memory.ReadU16(c.S1 + 46);
        if (c.V0 == 0) {
            c.A0 = 1546;
            c.RA = 2149342276;
            PlaySfxPositional_no2(c, memory);
            c.V0 = (ushort)memory.ReadU16(c.S1 + 46);
            c.V0 = (uint)(c.V0 + 1);
            memory.WriteU16(c.S1 + 46, (ushort)c.V0);
        }
        c.A0 = 2149056512;
        c.A0 += 7536;
        c.A1 = c.S1;
        c.RA = 2149342308;
        Dispatcher.Call(c, memory, 2149301340);
        if (c.V0 != 0)
            goto L43;
        c.RA = 2149342324;
        GetSideToPlayer_no2(c, memory);
        c.V0 = (uint)(c.V0 & 1);
        c.V0 = (uint)(c.V0 ^ 1);
        memory.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.RA = 2149342340;
        GetDistanceToPlayerX_no2(c, memory);
        c.V0 = (uint)(c.V0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        // At 145 or more, bit 8 is set at S1 - 60 and step 6 is chosen. Closer than that, a
        // pending bit 2 at offset 128 is cleared and leads to step 3 through L20; otherwise L10
        // selects step 11.
        c.V0 = (uint)((int)c.V0 < 145 ? 1 : 0);
        if (c.V0 != 0) {
            c.A0 = 6;
        } else {
            c.A0 = 6;
            c.V0 = (ushort)memory.ReadU16(c.S1 - 60);
            c.V0 = (uint)(c.V0 | 8);
            memory.WriteU16(c.S1 - 60, (ushort)c.V0);
            c.RA = 2149342380;
            SetStep_no2(c, memory);
            goto L43;
        }
        c.V1 = (ushort)memory.ReadU16(c.S1 + 128);
        c.V0 = (uint)(c.V1 & 2);
        if (c.V0 != 0) {
            c.V0 = (uint)(c.V1 ^ 2);
            goto L20;
        }
        c.V0 = (uint)(c.V1 ^ 2);
    L10:
        c.A0 = 11;
        c.RA = 2149342416;
        SetStep_no2(c, memory);
        goto L43;
    // Runs the sequence at +7384 and faces the player every frame. The step changes only when bit
    // 1 of offset 128 is set; that bit is cleared here before L12 sets step 2.
    L11:
        c.A0 = 2149056512;
        c.A0 += 7384;
        c.A1 = c.S1;
        c.RA = 2149342440;
        Dispatcher.Call(c, memory, 2149301340);
        c.RA = 2149342448;
        GetSideToPlayer_no2(c, memory);
        c.V0 = (uint)(c.V0 & 1);
        c.V1 = (ushort)memory.ReadU16(c.S1 + 128);
        c.V0 = (uint)(c.V0 ^ 1);
        memory.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.V0 = (uint)(c.V1 & 1);
        if (c.V0 == 0) {
            c.V0 = (uint)(c.V1 ^ 1);
            goto L43;
        }
        c.V0 = (uint)(c.V1 ^ 1);
        memory.WriteU16(c.S1 + 128, (ushort)c.V0);
    L12:
        c.A0 = 2;
        c.RA = 2149342488;
        SetStep_no2(c, memory);
        goto L43;
    // On the first frame of this step, the record faces the player, zeroes the word at offset 8,
    // and sets the substep to 1, so this setup runs once.
    L13:
        c.V0 = (ushort)memory.ReadU16(c.S1 + 46);
        if (c.V0 == 0) {
            c.RA = 2149342520;
            GetSideToPlayer_no2(c, memory);
            c.V0 = (uint)(c.V0 & 1);
            c.V1 = (ushort)memory.ReadU16(c.S1 + 46);
            c.V0 = (uint)(c.V0 ^ 1);
            memory.WriteU16(c.S1 + 20, (ushort)c.V0);
            memory.WriteU32(c.S1 + 8, 0);
            c.V1 = (uint)(c.V1 + 1);
            memory.WriteU16(c.S1 + 46, (ushort)c.V1);
        }
        c.A0 = 2149056512;
        c.A0 += 7504;
        c.A1 = c.S1;
        c.RA = 2149342564;
        Dispatcher.Call(c, memory, 2149301340);
        // When the sequence at +7504 returns zero, the next step is 10 for an X distance under 73,
        // else 5. If bit 16 of offset 128 is set, a second SetStep_no2 call with 10 overrides
        // either choice.
        if (c.V0 == 0) {
            c.RA = 2149342580;
            GetDistanceToPlayerX_no2(c, memory);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 73 ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = 10;
            } else {
                c.A0 = 10;
                c.A0 = 5;
            }
            c.RA = 2149342612;
            SetStep_no2(c, memory);
            c.V0 = (ushort)memory.ReadU16(c.S1 + 128);
            c.V0 = (uint)(c.V0 & 16);
            if (c.V0 != 0) {
                c.A0 = 10;
                c.RA = 2149342640;
                SetStep_no2(c, memory);
            }
        }
        c.A0 = 2149056512;
        c.A0 += 7352;
        c.RA = 2149342656;
        UnkCollisionFunc2_no2(c, memory);
        // Decays the word at offset 8 by a sixteenth, truncating toward zero; adding 15 before the
        // arithmetic shift makes negatives round up. For example, −100 gives (−100 + 15) >> 4 =
        // −6, so the result is −94; 65536 gives 65536 − 4096 = 61440.
        c.V0 = (uint)memory.ReadU32(c.S1 + 8);
        if ((int)c.V0 >= 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V1 = (uint)(c.V0 + 15);
        }
        c.V1 = (uint)((int)c.V1 >> 4);
        c.V1 = (uint)(c.V0 - c.V1);
        memory.WriteU32(c.S1 + 8, c.V1);
        // Any magnitude of 32767 or less is snapped to zero, so the decay ends at exactly 0
        // instead of shrinking forever in small steps.
        if ((int)c.V1 < 0) {
            c.V1 = (uint)(0 - c.V1);
        }
        c.V0 = 32767;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0) {
            memory.WriteU32(c.S1 + 8, 0);
        }
        // When the word at offset 80 equals 7, two sounds play and a new speed is written to
        // offset 8.
        c.V1 = (uint)memory.ReadU32(c.S1 + 80);
        c.V0 = 7;
        if (c.V1 != c.V0)
            goto L43;
        c.A0 = 1735;
        c.RA = 2149342744;
        PlaySfxPositional_no2(c, memory);
        c.A0 = 1558;
        c.RA = 2149342752;
        PlaySfxPositional_no2(c, memory);
        c.V0 = (ushort)memory.ReadU16(c.S1 + 128);
        // The speed is −196608, or −327680 when bit 16 of offset 128 is set; in that case the
        // first store is overwritten.
        c.V1 = 4294770688;
        c.V0 = (uint)(c.V0 & 16);
        if (c.V0 == 0) {
            memory.WriteU32(c.S1 + 8, c.V1);
        } else {
            memory.WriteU32(c.S1 + 8, c.V1);
            c.V0 = 4294639616;
            memory.WriteU32(c.S1 + 8, c.V0);
        }
        // With offset 20 nonzero, the spawner gets A3 = 12 and a last stack argument of −4, and
        // the L36 path then negates the speed to +196608. With offset 20 zero, it gets −12 and 4
        // through L39, and the speed stays negative.
        c.V0 = (ushort)memory.ReadU16(c.S1 + 20);
        if (c.V0 == 0) {
            c.A0 = c.S1;
        } else {
            c.A0 = c.S1;
            c.A1 = 5;
            c.A2 = 3;
            c.A3 = 12;
            c.V0 = 32;
            memory.WriteU32(c.SP + 16, c.V0);
            c.V0 = 4294967292;
            goto L36;
        }
        c.A1 = 5;
        c.A2 = 3;
        c.A3 = 4294967284;
        c.V0 = 32;
        memory.WriteU32(c.SP + 16, c.V0);
        c.V0 = 4;
        goto L39;
    // Same shape as L13, using the sequence at +7556: a zero result selects step 10. The decay
    // here is an eighth (add 7 before >> 3), so 80000 becomes 70000.
    L14:
        c.A0 = 2149056512;
        c.A0 += 7556;
        c.A1 = c.S1;
        c.RA = 2149342868;
        Dispatcher.Call(c, memory, 2149301340);
        if (c.V0 == 0) {
            c.A0 = 10;
            c.RA = 2149342884;
            SetStep_no2(c, memory);
        }
        c.A0 = 2149056512;
        c.A0 += 7352;
        c.RA = 2149342900;
        UnkCollisionFunc2_no2(c, memory);
        c.V0 = (uint)memory.ReadU32(c.S1 + 8);
        if ((int)c.V0 >= 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V1 = (uint)(c.V0 + 7);
        }
        c.V1 = (uint)((int)c.V1 >> 3);
        c.V1 = (uint)(c.V0 - c.V1);
        memory.WriteU32(c.S1 + 8, c.V1);
        if ((int)c.V1 < 0) {
            c.V1 = (uint)(0 - c.V1);
        }
        c.V0 = 32767;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0) {
            memory.WriteU32(c.S1 + 8, 0);
        }
        // At frame 5, two sounds play and the speed becomes −393216. With offset 20 nonzero, the
        // puff uses X offset 16 via L35 and the speed is negated to +393216; otherwise it uses −16
        // via L38 and the speed stays negative.
        c.V1 = (uint)memory.ReadU32(c.S1 + 80);
        c.V0 = 5;
        if (c.V1 != c.V0)
            goto L43;
        c.A0 = 1735;
        c.RA = 2149342988;
        PlaySfxPositional_no2(c, memory);
        c.A0 = 1939;
        c.RA = 2149342996;
        PlaySfxPositional_no2(c, memory);
        c.V1 = (ushort)memory.ReadU16(c.S1 + 20);
        c.V0 = 4294574080;
        if (c.V1 == 0) {
            memory.WriteU32(c.S1 + 8, c.V0);
        } else {
            memory.WriteU32(c.S1 + 8, c.V0);
            c.A0 = c.S1;
            c.A1 = 5;
            c.A2 = 3;
            c.A3 = 16;
            goto L35;
        }
        c.A0 = c.S1;
        c.A1 = 5;
        c.A2 = 3;
        c.A3 = 4294967280;
        goto L38;
    // On the first frame, Dispatcher.Call at 2149287700 supplies a value whose low two bits pick
    // one of four halfwords at 2149056512 + 7772. That halfword becomes the countdown at offset
    // 130.
    L15:
        c.V0 = (ushort)memory.ReadU16(c.S1 + 46);
        if (c.V0 == 0) {
            c.RA = 2149343076;
            Dispatcher.Call(c, memory, 2149287700);
            c.V0 = (uint)(c.V0 & 3);
            c.V0 = (uint)(c.V0 << 1);
            c.At = 2149056512;
            c.At += c.V0;
            c.V0 = (ushort)memory.ReadU16(c.At + 7772);
            memory.WriteU16(c.S1 + 130, (ushort)c.V0);
            c.RA = 2149343104;
            GetSideToPlayer_no2(c, memory);
            c.V0 = (uint)(c.V0 & 1);
            c.V0 = (uint)(c.V0 ^ 1);
            memory.WriteU16(c.S1 + 20, (ushort)c.V0);
            // Byte 140 is set to 1 unless bit 16 of offset 128 is set. In that case it is 0 and
            // the countdown is quartered, so 64 becomes 16.
            c.V0 = (ushort)memory.ReadU16(c.S1 + 128);
            c.V1 = 1;
            c.V0 = (uint)(c.V0 & 16);
            if (c.V0 == 0) {
                memory.WriteU8(c.S1 + 140, (byte)c.V1);
            } else {
                memory.WriteU8(c.S1 + 140, (byte)c.V1);
                c.V0 = (ushort)memory.ReadU16(c.S1 + 130);
                memory.WriteU8(c.S1 + 140, (byte)0);
                c.V0 = (uint)((int)c.V0 >> 2);
                memory.WriteU16(c.S1 + 130, (ushort)c.V0);
            }
            c.V0 = (ushort)memory.ReadU16(c.S1 + 46);
            c.V0 = (uint)(c.V0 + 1);
            memory.WriteU16(c.S1 + 46, (ushort)c.V0);
        }
        // Byte 140 picks the sequence table: +7464 when zero, +7484 otherwise. A zero low byte in
        // the result makes the record face the player again.
        c.V0 = (uint)memory.ReadU8(c.S1 + 140);
        c.A0 = 2149056512;
        c.A0 += 7464;
        if (c.V0 != 0) {
            c.A0 = 2149056512;
            c.A0 += 7484;
        }
        c.A1 = c.S1;
        c.RA = 2149343204;
        Dispatcher.Call(c, memory, 2149301340);
        c.A0 = c.V0;
        c.V0 = (uint)(c.A0 & 255);
        if (c.V0 == 0) {
            c.RA = 2149343228;
            GetSideToPlayer_no2(c, memory);
            c.V0 = (uint)(c.V0 & 1);
            c.V0 = (uint)(c.V0 ^ 1);
            memory.WriteU16(c.S1 + 20, (ushort)c.V0);
        }
        c.A0 = 2149056512;
        c.A0 += 7352;
        c.RA = 2149343256;
        UnkCollisionFunc2_no2(c, memory);
        // The speed is 32768 when offset 20 differs from byte 140, and −32768 when they match.
        // With byte 140 set, it is then cut by a sixteenth, giving ±30720.
        c.V1 = (ushort)memory.ReadU16(c.S1 + 20);
        c.V0 = (uint)memory.ReadU8(c.S1 + 140);
        if (c.V1 != c.V0) {
            c.V0 = 32768;
        } else {
            c.V0 = 32768;
            c.V0 = 4294934528;
        }
        memory.WriteU32(c.S1 + 8, c.V0);
        c.V0 = (uint)memory.ReadU8(c.S1 + 140);
        if (c.V0 != 0) {
            c.V1 = (uint)memory.ReadU32(c.S1 + 8);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = (uint)(c.V1 + 15);
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = (uint)(c.V1 - c.V0);
            memory.WriteU32(c.S1 + 8, c.V0);
        }
        c.RA = 2149343340;
        // From 129 away or more, byte 140 is cleared. If it had been set, offset 80 is first
        // mirrored to 9 minus itself, so 3 becomes 6.
        GetDistanceToPlayerX_no2(c, memory);
        c.V0 = (uint)(c.V0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 129 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = (uint)memory.ReadU8(c.S1 + 140);
            if (c.V0 == 0) {
                c.V0 = 9;
            } else {
                c.V0 = 9;
                c.V1 = (ushort)memory.ReadU16(c.S1 + 80);
                c.V0 = (uint)(c.V0 - c.V1);
                memory.WriteU16(c.S1 + 80, (ushort)c.V0);
            }
            memory.WriteU8(c.S1 + 140, (byte)0);
        }
        // The countdown is tested after masking to 16 bits. A countdown already at 0 therefore
        // wraps to 65535 and runs that many more frames.
        c.V0 = (ushort)memory.ReadU16(c.S1 + 130);
        c.V0 = (uint)(c.V0 - 1);
        memory.WriteU16(c.S1 + 130, (ushort)c.V0);
        c.V0 = (uint)(c.V0 & 65535);
        if (c.V0 != 0)
            goto L43;
        // On expiry, an X distance under 73 gives step 8, else step 5. With bit 16 of offset 128
        // set, the choice is redone: under 72 gives step 7 at L17, 72 to 112 gives step 8 at L18,
        // and 113 or more gives step 10 at L16.
        c.RA = 2149343432;
        GetDistanceToPlayerX_no2(c, memory);
        c.S0 = c.V0;
        c.V0 = (uint)(c.V0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 73 ? 1 : 0);
        if (c.V0 != 0) {
            c.A0 = 8;
        } else {
            c.A0 = 8;
            c.A0 = 5;
        }
        c.RA = 2149343468;
        SetStep_no2(c, memory);
        c.V0 = (ushort)memory.ReadU16(c.S1 + 128);
        c.V0 = (uint)(c.V0 & 16);
        if (c.V0 == 0) {
            c.V0 = (uint)(c.S0 << 16);
            goto L43;
        }
        c.V0 = (uint)(c.S0 << 16);
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < 113 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = (uint)((int)c.V1 < 72 ? 1 : 0);
            goto L17;
        }
        c.V0 = (uint)((int)c.V1 < 72 ? 1 : 0);
    L16:
        c.A0 = 10;
        c.RA = 2149343512;
        SetStep_no2(c, memory);
        goto L43;
    L17:
        if (c.V0 != 0) {
            c.A0 = 7;
            c.RA = 2149343536;
            SetStep_no2(c, memory);
            goto L43;
        }
    L18:
        c.A0 = 8;
        c.RA = 2149343552;
        SetStep_no2(c, memory);
        goto L43;
    // Works like L15, except that byte 140 always starts at 1, the tables are +7396 and +7416, and
    // UnkCollisionFunc2_no2 runs before the sequence call.
    L19:
        c.V0 = (ushort)memory.ReadU16(c.S1 + 46);
        if (c.V0 == 0) {
            c.RA = 2149343584;
            Dispatcher.Call(c, memory, 2149287700);
            c.V0 = (uint)(c.V0 & 3);
            c.V0 = (uint)(c.V0 << 1);
            c.At = 2149056512;
            c.At += c.V0;
            c.V0 = (ushort)memory.ReadU16(c.At + 7772);
            memory.WriteU16(c.S1 + 130, (ushort)c.V0);
            c.RA = 2149343612;
            GetSideToPlayer_no2(c, memory);
            c.V0 = (uint)(c.V0 & 1);
            c.V0 = (uint)(c.V0 ^ 1);
            memory.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = (ushort)memory.ReadU16(c.S1 + 46);
            c.V1 = 1;
            memory.WriteU8(c.S1 + 140, (byte)c.V1);
            c.V0 = (uint)(c.V0 + 1);
            memory.WriteU16(c.S1 + 46, (ushort)c.V0);
        }
        c.A0 = 2149056512;
        c.A0 += 7352;
        c.RA = 2149343660;
        UnkCollisionFunc2_no2(c, memory);
        c.V0 = (uint)memory.ReadU8(c.S1 + 140);
        c.A0 = 2149056512;
        c.A0 += 7396;
        if (c.V0 != 0) {
            c.A0 = 2149056512;
            c.A0 += 7416;
        }
        c.A1 = c.S1;
        c.RA = 2149343696;
        Dispatcher.Call(c, memory, 2149301340);
        c.A0 = c.V0;
        c.V0 = (uint)(c.A0 & 255);
        if (c.V0 == 0) {
            c.RA = 2149343720;
            GetSideToPlayer_no2(c, memory);
            c.V0 = (uint)(c.V0 & 1);
            c.V0 = (uint)(c.V0 ^ 1);
            memory.WriteU16(c.S1 + 20, (ushort)c.V0);
        }
        c.V1 = (ushort)memory.ReadU16(c.S1 + 20);
        c.V0 = (uint)memory.ReadU8(c.S1 + 140);
        if (c.V1 != c.V0) {
            c.V0 = 32768;
        } else {
            c.V0 = 32768;
            c.V0 = 4294934528;
        }
        memory.WriteU32(c.S1 + 8, c.V0);
        c.V0 = (uint)memory.ReadU8(c.S1 + 140);
        if (c.V0 != 0) {
            c.V1 = (uint)memory.ReadU32(c.S1 + 8);
            if ((int)c.V1 >= 0) {
                c.V0 = c.V1;
            } else {
                c.V0 = c.V1;
                c.V0 = (uint)(c.V1 + 15);
            }
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = (uint)(c.V1 - c.V0);
            memory.WriteU32(c.S1 + 8, c.V0);
        }
        c.RA = 2149343816;
        GetDistanceToPlayerX_no2(c, memory);
        // The new byte 140 is 1 under 64, 0 at 113 or more, and unchanged in between. When it
        // differs from the old byte, offset 80 is mirrored to 9 minus itself, as in L15.
        c.A0 = (uint)memory.ReadU8(c.S1 + 140);
        c.V0 = (uint)(c.V0 << 16);
        c.S0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.S0 < 113 ? 1 : 0);
        if (c.V0 != 0) {
            c.S2 = (uint)((int)c.S0 < 64 ? 1 : 0);
        } else {
            c.S2 = (uint)((int)c.S0 < 64 ? 1 : 0);
            c.A0 = 0;
        }
        if (c.S2 != 0) {
            c.A0 = 1;
        }
        c.V1 = (uint)memory.ReadU8(c.S1 + 140);
        c.V0 = (uint)(c.A0 & 255);
        if (c.V1 == c.V0) {
            c.V0 = 9;
        } else {
            c.V0 = 9;
            c.V1 = (ushort)memory.ReadU16(c.S1 + 80);
            c.V0 = (uint)(c.V0 - c.V1);
            memory.WriteU16(c.S1 + 80, (ushort)c.V0);
        }
        c.V0 = (ushort)memory.ReadU16(c.S1 + 130);
        memory.WriteU8(c.S1 + 140, (byte)c.A0);
        c.V0 = (uint)(c.V0 - 1);
        memory.WriteU16(c.S1 + 130, (ushort)c.V0);
        c.V0 = (uint)(c.V0 & 65535);
        if (c.V0 != 0)
            goto L43;
        // On expiry, the record faces the player. At 161 or more, bit 8 is set at S1 - 60 and step
        // 6 is chosen; under 64 gives step 15. Otherwise a pending bit 2 at offset 128 is cleared
        // for step 3, or L21 restarts the countdown at 32 and the step stays.
        c.RA = 2149343924;
        GetSideToPlayer_no2(c, memory);
        c.V0 = (uint)(c.V0 & 1);
        c.V0 = (uint)(c.V0 ^ 1);
        memory.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.V0 = (uint)((int)c.S0 < 161 ? 1 : 0);
        if (c.V0 == 0) {
            c.RA = 2149343956;
            GetSideToPlayer_no2(c, memory);
            c.A0 = 6;
            c.V0 = (uint)(c.V0 & 1);
            c.V1 = (ushort)memory.ReadU16(c.S1 - 60);
            c.V0 = (uint)(c.V0 ^ 1);
            memory.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V1 = (uint)(c.V1 | 8);
            memory.WriteU16(c.S1 - 60, (ushort)c.V1);
            c.RA = 2149343988;
            SetStep_no2(c, memory);
            goto L43;
        }
        if (c.S2 != 0) {
            c.A0 = 15;
            c.RA = 2149344012;
            SetStep_no2(c, memory);
            goto L43;
        }
        c.V1 = (ushort)memory.ReadU16(c.S1 + 128);
        c.V0 = (uint)(c.V1 & 2);
        if (c.V0 == 0) {
            c.V0 = (uint)(c.V1 ^ 2);
            goto L21;
        }
        c.V0 = (uint)(c.V1 ^ 2);
    // Shared exit: stores the flags with bit 2 cleared, which the caller prepared in V0, then sets
    // step 3.
    L20:
        memory.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.A0 = 3;
        c.RA = 2149344052;
        SetStep_no2(c, memory);
        goto L43;
    L21:
        c.V0 = 32;
        memory.WriteU16(c.S1 + 130, (ushort)c.V0);
        goto L43;
    // Runs the sequence at +7600; a zero result selects step 10. Frame 5 plays sound 1546 and the
    // speed decays by a sixteenth. Frame 11 plays sound 1939, sets −196608, and spawns a puff the
    // same way as the frame-7 branch of L13.
    L22:
        c.A0 = 2149056512;
        c.A0 += 7600;
        c.A1 = c.S1;
        c.RA = 2149344088;
        Dispatcher.Call(c, memory, 2149301340);
        if (c.V0 == 0) {
            c.A0 = 10;
            c.RA = 2149344104;
            SetStep_no2(c, memory);
        }
        c.V1 = (uint)memory.ReadU32(c.S1 + 80);
        c.V0 = 5;
        if (c.V1 == c.V0) {
            c.A0 = 1546;
            c.RA = 2149344128;
            PlaySfxPositional_no2(c, memory);
        }
        c.A0 = 2149056512;
        c.A0 += 7352;
        c.RA = 2149344144;
        UnkCollisionFunc2_no2(c, memory);
        c.V0 = (uint)memory.ReadU32(c.S1 + 8);
        if ((int)c.V0 >= 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V1 = (uint)(c.V0 + 15);
        }
        c.V1 = (uint)((int)c.V1 >> 4);
        c.V1 = (uint)(c.V0 - c.V1);
        memory.WriteU32(c.S1 + 8, c.V1);
        if ((int)c.V1 < 0) {
            c.V1 = (uint)(0 - c.V1);
        }
        c.V0 = 32767;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0) {
            memory.WriteU32(c.S1 + 8, 0);
        }
        c.V1 = (uint)memory.ReadU32(c.S1 + 80);
        c.V0 = 11;
        if (c.V1 != c.V0)
            goto L43;
        c.A0 = 1939;
        c.RA = 2149344232;
        PlaySfxPositional_no2(c, memory);
        c.V1 = (ushort)memory.ReadU16(c.S1 + 20);
        c.V0 = 4294770688;
        if (c.V1 == 0) {
            memory.WriteU32(c.S1 + 8, c.V0);
        } else {
            memory.WriteU32(c.S1 + 8, c.V0);
            c.A0 = c.S1;
            c.A1 = 5;
            c.A2 = 3;
            c.A3 = 12;
            c.V0 = 32;
            memory.WriteU32(c.SP + 16, c.V0);
            c.V0 = 4294967292;
            goto L36;
        }
        c.A0 = c.S1;
        c.A1 = 5;
        c.A2 = 3;
        c.A3 = 4294967284;
        c.V0 = 32;
        memory.WriteU32(c.SP + 16, c.V0);
        c.V0 = 4;
        goto L39;
    // The second table, at 2149253120 + 12680, is indexed by the substep at offset 46 for substeps
    // 0 to 5; 6 or more goes to the tail. Several of its targets are the labels from L45 to L54,
    // which use S2 and the larger frame.
    L23:
        c.V1 = (ushort)memory.ReadU16(c.S1 + 46);
        c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto L43;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149253120;
        c.At += c.V0;
        c.V0 = (uint)memory.ReadU32(c.At + 12680);
        switch (c.V0) {
            case 2149347096: goto L46;
            case 2149346480: goto L45;
            case 2149344756: goto L29;
            case 2149348244: goto L53;
            case 2149347172: goto L47;
            case 2149348292: goto L54;
            case 2149344356: goto L24;
            case 2149348100: goto L50;
            case 2149344528: goto L28;
            case 2149344916: goto L30;
            case 2149344440: goto L25;
            case 2149347964: goto L49;
            case 2149345000: goto L31;
            default:
                Dispatcher.Call(c, memory, c.V0);
                return;
        }
    // Without bit 4 at offset 128, the substep simply advances. With it, the sequence at +7536
    // runs, and on a zero result bit 4 of the word at offset 52 is toggled by XOR and the substep
    // advances.
    L24:
        c.V0 = (ushort)memory.ReadU16(c.S1 + 128);
        c.V0 = (uint)(c.V0 & 4);
        if (c.V0 == 0) {
            c.V0 = (ushort)memory.ReadU16(c.S1 + 46);
            c.V0 = (uint)(c.V0 + 1);
            goto L27;
        }
        c.A0 = 2149056512;
        c.A0 += 7536;
        c.RA = 2149344404;
        Dispatcher.Call(c, memory, 2149301340);
        if (c.V0 != 0)
            goto L43;
        c.V1 = (ushort)memory.ReadU16(c.S1 + 46);
        c.V0 = (uint)memory.ReadU32(c.S1 + 52);
        c.V1 = (uint)(c.V1 + 1);
        c.V0 = (uint)(c.V0 ^ 4);
        memory.WriteU32(c.S1 + 52, c.V0);
        memory.WriteU16(c.S1 + 46, (ushort)c.V1);
        goto L43;
    // The signed 16-bit difference between offset 2 of the record 188 bytes earlier and this
    // record's offset 2 sets the direction. Non-negative gives speed 98304 (65536 | 32768) and
    // offset 20 = 1; negative gives −98304 and offset 20 = 0.
    L25:
        c.V0 = (ushort)memory.ReadU16(c.S1 - 186);
        c.V1 = (ushort)memory.ReadU16(c.S1 + 2);
        c.V0 = (uint)(c.V0 - c.V1);
        c.V0 = (uint)(c.V0 << 16);
        if ((int)c.V0 >= 0) {
            c.V0 = 65536;
        } else {
            c.V0 = 65536;
            c.V0 = 4294836224;
            c.V0 = (uint)(c.V0 | 32768);
            memory.WriteU32(c.S1 + 8, c.V0);
            memory.WriteU16(c.S1 + 20, 0);
            goto L26;
        }
        c.V0 = (uint)(c.V0 | 32768);
        memory.WriteU32(c.S1 + 8, c.V0);
        c.V0 = 1;
        memory.WriteU16(c.S1 + 20, (ushort)c.V0);
    // Arms the countdown at offset 130 with 512 and moves on to the next substep.
    L26:
        c.V0 = (ushort)memory.ReadU16(c.S1 + 46);
        c.V1 = 512;
        memory.WriteU16(c.S1 + 130, (ushort)c.V1);
        c.V0 = (uint)(c.V0 + 1);
    L27:
        memory.WriteU16(c.S1 + 46, (ushort)c.V0);
        goto L43;
    // Runs the sequence at +7436 and then UnkCollisionFunc2_no2 every frame of this substep.
    L28:
        c.A0 = 2149056512;
        c.A0 += 7436;
        c.A1 = c.S1;
        c.RA = 2149344544;
        Dispatcher.Call(c, memory, 2149301340);
        c.A0 = 2149056512;
        c.A0 += 7352;
        c.RA = 2149344560;
        UnkCollisionFunc2_no2(c, memory);
        // Bit 128 of UnkCollisionFunc2_no2's result cuts the countdown to 1, so it expires on this
        // same frame.
        c.V0 = (uint)(c.V0 & 128);
        if (c.V0 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            memory.WriteU16(c.S1 + 130, (ushort)c.V0);
        }
        c.RA = 2149344584;
        // When offset 20 already matches the inverted side and the X distance (not sign-extended
        // here) is under 40, offsets 80 and 82 and the speed are zeroed and the substep advances.
        GetSideToPlayer_no2(c, memory);
        c.V0 = (uint)(c.V0 & 1);
        c.V1 = (ushort)memory.ReadU16(c.S1 + 20);
        c.V0 = (uint)(c.V0 ^ 1);
        if (c.V1 == c.V0) {
            c.RA = 2149344612;
            GetDistanceToPlayerX_no2(c, memory);
            c.V0 = (uint)((int)c.V0 < 40 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = (ushort)memory.ReadU16(c.S1 + 46);
                memory.WriteU16(c.S1 + 80, 0);
                memory.WriteU16(c.S1 + 82, 0);
                memory.WriteU32(c.S1 + 8, 0);
                c.V0 = (uint)(c.V0 + 1);
                memory.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
        }
        // The countdown drops by one, then the absolute 16-bit gap between the two offset-2 values
        // is taken. A gap under 12, or an expired countdown, sets offset 130 to 256, sets bit 16
        // at S1 - 60, and calls SetSubStep_no2 with 4.
        c.V0 = (ushort)memory.ReadU16(c.S1 + 130);
        c.A0 = (ushort)memory.ReadU16(c.S1 - 186);
        c.V1 = (ushort)memory.ReadU16(c.S1 + 2);
        c.V0 = (uint)(c.V0 - 1);
        c.A0 = (uint)(c.A0 - c.V1);
        memory.WriteU16(c.S1 + 130, (ushort)c.V0);
        c.V0 = (uint)(c.A0 << 16);
        if ((int)c.V0 >= 0) {
            c.V1 = c.A0;
        } else {
            c.V1 = c.A0;
            c.V1 = (uint)(0 - c.A0);
        }
        c.V0 = (uint)(c.V1 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 12 ? 1 : 0);
        if (c.V0 != 0) {
            c.A0 = 4;
        } else {
            c.A0 = 4;
            c.V0 = (ushort)memory.ReadU16(c.S1 + 130);
            if (c.V0 != 0)
                goto L43;
        }
        c.V0 = (ushort)memory.ReadU16(c.S1 - 60);
        c.V1 = 256;
        memory.WriteU16(c.S1 + 130, (ushort)c.V1);
        c.V0 = (uint)(c.V0 | 16);
        memory.WriteU16(c.S1 - 60, (ushort)c.V0);
        c.RA = 2149344748;
        SetSubStep_no2(c, memory);
        goto L43;
    // Runs the sequence at +7580; a zero result resets offsets 80 and 82 and sets the substep to
    // 1. The speed decays by an eighth, and at frame 5 becomes −393216, or +393216 when offset 20
    // is nonzero.
    L29:
        c.A0 = 2149056512;
        c.A0 += 7580;
        c.A1 = c.S1;
        c.RA = 2149344772;
        Dispatcher.Call(c, memory, 2149301340);
        if (c.V0 != 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            memory.WriteU16(c.S1 + 80, 0);
            memory.WriteU16(c.S1 + 82, 0);
            memory.WriteU16(c.S1 + 46, (ushort)c.V0);
        }
        c.A0 = 2149056512;
        c.A0 += 7352;
        c.RA = 2149344808;
        UnkCollisionFunc2_no2(c, memory);
        c.V0 = (uint)memory.ReadU32(c.S1 + 8);
        if ((int)c.V0 >= 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V1 = (uint)(c.V0 + 7);
        }
        c.V1 = (uint)((int)c.V1 >> 3);
        c.V1 = (uint)(c.V0 - c.V1);
        memory.WriteU32(c.S1 + 8, c.V1);
        if ((int)c.V1 < 0) {
            c.V1 = (uint)(0 - c.V1);
        }
        c.V0 = 32767;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0) {
            memory.WriteU32(c.S1 + 8, 0);
        }
        c.V1 = (uint)memory.ReadU32(c.S1 + 80);
        c.V0 = 5;
        if (c.V1 != c.V0) {
            c.V0 = 4294574080;
            goto L43;
        }
        c.V0 = 4294574080;
        c.V1 = (ushort)memory.ReadU16(c.S1 + 20);
        if (c.V1 == 0) {
            memory.WriteU32(c.S1 + 8, c.V0);
            goto L43;
        }
        memory.WriteU32(c.S1 + 8, c.V0);
        c.V0 = 393216;
        memory.WriteU32(c.S1 + 8, c.V0);
        goto L43;
    // Runs the sequence at +7664, with sound 1940 at frame 2. When the countdown at offset 130
    // runs out, SetSubStep_no2 is called with 5.
    L30:
        c.A0 = 2149056512;
        c.A0 += 7664;
        c.A1 = c.S1;
        c.RA = 2149344932;
        Dispatcher.Call(c, memory, 2149301340);
        c.V1 = (uint)memory.ReadU32(c.S1 + 80);
        c.V0 = 2;
        if (c.V1 == c.V0) {
            c.A0 = 1940;
            c.RA = 2149344956;
            PlaySfxPositional_no2(c, memory);
        }
        c.V0 = (ushort)memory.ReadU16(c.S1 + 130);
        c.V0 = (uint)(c.V0 - 1);
        memory.WriteU16(c.S1 + 130, (ushort)c.V0);
        c.V0 = (uint)(c.V0 & 65535);
        if (c.V0 != 0)
            goto L43;
        c.A0 = 5;
        c.RA = 2149344992;
        SetSubStep_no2(c, memory);
        goto L43;
    // When the sequence at +7676 returns zero, the record faces the player and moves to step 16.
    L31:
        c.A0 = 2149056512;
        c.A0 += 7676;
        c.A1 = c.S1;
        c.RA = 2149345016;
        Dispatcher.Call(c, memory, 2149301340);
        if (c.V0 != 0)
            goto L43;
        c.RA = 2149345032;
        GetSideToPlayer_no2(c, memory);
        c.V0 = (uint)(c.V0 & 1);
        c.V0 = (uint)(c.V0 ^ 1);
        memory.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.A0 = 16;
        c.RA = 2149345052;
        SetStep_no2(c, memory);
        goto L43;
    // The signed halfword at S1 + 252, which lies inside the record starting at S1 + 188, is
    // doubled on every frame while the sequence at +7556 keeps returning nonzero (5, 10, 20, …),
    // wrapping at 16 bits.
    L32:
        c.A0 = 2149056512;
        c.A0 += 7556;
        c.V0 = (uint)(short)memory.ReadU16(c.S1 + 252);
        c.A1 = c.S1;
        c.V0 = (uint)(c.V0 << 1);
        memory.WriteU16(c.S1 + 252, (ushort)c.V0);
        c.RA = 2149345088;
        Dispatcher.Call(c, memory, 2149301340);
        if (c.V0 != 0) {
            c.A0 = 10;
            goto L43;
        }
        c.A0 = 10;
        // When the sequence returns zero, the halfword is halved once, rounding toward zero by
        // adding the sign bit first: −6 becomes (−6 + 1) >> 1 = −3. Step 10 is then set.
        c.V1 = (ushort)memory.ReadU16(c.S1 + 252);
        c.V1 = (uint)(c.V1 << 16);
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = (uint)(c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        memory.WriteU16(c.S1 + 252, (ushort)c.V0);
        c.RA = 2149345132;
        SetStep_no2(c, memory);
        goto L43;
    // Substep 0 faces the player when the +7396 sequence returns zero, moves at ±32768 according
    // to offset 20, and switches to substep 1 once the X distance is under 80. Substep 1 continues
    // at L34; other substeps do nothing.
    L33:
        c.V1 = (ushort)memory.ReadU16(c.S1 + 46);
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 != c.V0)
                goto L43;
            goto L34;
        }
        c.A0 = 2149056512;
        c.A0 += 7396;
        c.A1 = c.S1;
        c.RA = 2149345188;
        Dispatcher.Call(c, memory, 2149301340);
        if (c.V0 == 0) {
            c.RA = 2149345204;
            GetSideToPlayer_no2(c, memory);
            c.V0 = (uint)(c.V0 & 1);
            c.V0 = (uint)(c.V0 ^ 1);
            memory.WriteU16(c.S1 + 20, (ushort)c.V0);
        }
        c.V0 = (ushort)memory.ReadU16(c.S1 + 20);
        if (c.V0 != 0) {
            c.V0 = 32768;
        } else {
            c.V0 = 32768;
            c.V0 = 4294934528;
        }
        c.A0 = 2149056512;
        c.A0 += 7352;
        memory.WriteU32(c.S1 + 8, c.V0);
        c.RA = 2149345252;
        UnkCollisionFunc2_no2(c, memory);
        c.RA = 2149345260;
        GetDistanceToPlayerX_no2(c, memory);
        c.V0 = (uint)(c.V0 << 16);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
        if (c.V0 == 0)
            goto L43;
        c.A0 = 1;
        c.RA = 2149345288;
        SetSubStep_no2(c, memory);
        goto L43;
    // Runs the sequence at +7640 with the eighth decay. At frame 5, two sounds play and the speed
    // becomes −524288. The puff then uses X offset 32, with negation to +524288, when offset 20 is
    // nonzero; otherwise it uses −32 through L37 with no negation.
    L34:
        c.A0 = 2149056512;
        c.A0 += 7640;
        c.A1 = c.S1;
        c.RA = 2149345312;
        Dispatcher.Call(c, memory, 2149301340);
        if (c.V0 == 0) {
            c.A0 = 10;
            c.RA = 2149345328;
            SetStep_no2(c, memory);
        }
        c.A0 = 2149056512;
        c.A0 += 7352;
        c.RA = 2149345344;
        UnkCollisionFunc2_no2(c, memory);
        c.V0 = (uint)memory.ReadU32(c.S1 + 8);
        if ((int)c.V0 >= 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V1 = (uint)(c.V0 + 7);
        }
        c.V1 = (uint)((int)c.V1 >> 3);
        c.V1 = (uint)(c.V0 - c.V1);
        memory.WriteU32(c.S1 + 8, c.V1);
        if ((int)c.V1 < 0) {
            c.V1 = (uint)(0 - c.V1);
        }
        c.V0 = 32767;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0) {
            memory.WriteU32(c.S1 + 8, 0);
        }
        c.V1 = (uint)memory.ReadU32(c.S1 + 80);
        c.V0 = 5;
        if (c.V1 != c.V0)
            goto L43;
        c.A0 = 1735;
        c.RA = 2149345432;
        PlaySfxPositional_no2(c, memory);
        c.A0 = 1939;
        c.RA = 2149345440;
        PlaySfxPositional_no2(c, memory);
        c.V1 = (ushort)memory.ReadU16(c.S1 + 20);
        c.V0 = 4294443008;
        if (c.V1 == 0) {
            memory.WriteU32(c.S1 + 8, c.V0);
            goto L37;
        }
        memory.WriteU32(c.S1 + 8, c.V0);
        c.A0 = c.S1;
        c.A1 = 5;
        c.A2 = 3;
        c.A3 = 32;
    // Shared spawner tails: L35 and L38 store 32 as the first stack argument, and L36 and L39
    // store 0 and the last value held in V0. Only the L36 path negates the speed at offset 8 after
    // the call.
    L35:
        c.V0 = 32;
        memory.WriteU32(c.SP + 16, c.V0);
        c.V0 = 4294967290;
    L36:
        memory.WriteU32(c.SP + 20, 0);
        memory.WriteU32(c.SP + 24, c.V0);
        c.RA = 2149345496;
        EntityGreyPuffSpawner_no2(c, memory);
        // The negation gives the speed the same sign as the positive X offset passed in A3 on
        // these paths.
        c.V0 = (uint)memory.ReadU32(c.S1 + 8);
        c.V0 = (uint)(0 - c.V0);
        memory.WriteU32(c.S1 + 8, c.V0);
        goto L43;
    L37:
        c.A0 = c.S1;
        c.A1 = 5;
        c.A2 = 3;
        c.A3 = 4294967264;
    L38:
        c.V0 = 32;
        memory.WriteU32(c.SP + 16, c.V0);
        c.V0 = 6;
    L39:
        memory.WriteU32(c.SP + 20, 0);
        memory.WriteU32(c.SP + 24, c.V0);
        c.RA = 2149345556;
        EntityGreyPuffSpawner_no2(c, memory);
        goto L43;
    // When the low three bits of the global word at 2147745792 − 13928 are zero (every eighth
    // value), sound 1630 plays and the routine at 2149303196 is called. A nonzero result gets an
    // object created from this record with 6 as the first argument.
    L40:
        c.V0 = 2147745792;
        c.V0 = (uint)memory.ReadU32(c.V0 - 13928);
        c.V0 = (uint)(c.V0 & 7);
        if (c.V0 == 0) {
            c.A0 = 1630;
            c.RA = 2149345596;
            PlaySfxPositional_no2(c, memory);
            c.A0 = 2148007936;
            c.A0 -= 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149345612;
            Dispatcher.Call(c, memory, 2149303196);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.A0 = 6;
            } else {
                c.A0 = 6;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149345636;
                CreateEntityFromEntity_no2(c, memory);
                c.RA = 2149345644;
                // The new object's offsets 2 and 6 each shift by (value & 31) − 16, a range of −16
                // to 15, using two separate results of the call at 2149287700.
                Dispatcher.Call(c, memory, 2149287700);
                c.V1 = (ushort)memory.ReadU16(c.S0 + 2);
                c.V0 = (uint)(c.V0 & 31);
                c.V1 = (uint)(c.V1 - 16);
                c.V1 = (uint)(c.V1 + c.V0);
                memory.WriteU16(c.S0 + 2, (ushort)c.V1);
                c.RA = 2149345668;
                Dispatcher.Call(c, memory, 2149287700);
                c.V1 = (ushort)memory.ReadU16(c.S0 + 6);
                c.V0 = (uint)(c.V0 & 31);
                c.V1 = (uint)(c.V1 - 16);
                c.V1 = (uint)(c.V1 + c.V0);
                memory.WriteU16(c.S0 + 6, (ushort)c.V1);
            }
        }
        // The sequence at +7664 runs every frame. When the countdown at offset 130 (96 from the
        // bit-256 block) reaches zero, sound 1650 plays and step 18 is set.
        c.A0 = 2149056512;
        c.A0 += 7664;
        c.A1 = c.S1;
        c.RA = 2149345704;
        Dispatcher.Call(c, memory, 2149301340);
        c.V0 = (ushort)memory.ReadU16(c.S1 + 130);
        c.V0 = (uint)(c.V0 - 1);
        memory.WriteU16(c.S1 + 130, (ushort)c.V0);
        c.V0 = (uint)(c.V0 & 65535);
        if (c.V0 != 0)
            goto L43;
        c.A0 = 1650;
        c.RA = 2149345740;
        PlaySfxPositional_no2(c, memory);
        c.A0 = 18;
        c.RA = 2149345748;
        SetStep_no2(c, memory);
        goto L43;
    // When the low byte from the call at 2149340436 is nonzero, bit 64 is set at S1 - 60 and this
    // record itself is destroyed. Jumping to L44 skips the tail, so no table row is written into
    // the destroyed record.
    L41:
        c.RA = 2149345764;
        Dispatcher.Call(c, memory, 2149340436);
        c.V0 = (uint)(c.V0 & 255);
        if (c.V0 == 0) {
            c.A0 = c.S1;
            goto L43;
        }
        c.A0 = c.S1;
        c.V0 = (ushort)memory.ReadU16(c.S1 - 60);
        c.V0 = (uint)(c.V0 | 64);
        memory.WriteU16(c.A0 - 60, (ushort)c.V0);
        c.RA = 2149345796;
        DestroyEntity_no2(c, memory);
        goto L44;
    // Prints the signed halfword at offset 86 with FntPrint, using the format at 2149253120 +
    // 12432, then adjusts it from the global halfword at 2148073472 + 29848.
    L42:
        c.A1 = (uint)(short)memory.ReadU16(c.S1 + 86);
        c.A0 = 2149253120;
        c.A0 += 12432;
        c.RA = 2149345824;
        SoTN_main.FntPrint(c, memory);
        c.V0 = 2148073472;
        c.V0 = (ushort)memory.ReadU16(c.V0 + 29848);
        c.V0 = (uint)(c.V0 & 128);
        // Bit 128 increments offset 86 only once until the bit clears again; bit 0 of offset 48
        // holds that latch. Bit 32 decrements it the same way, latched in offset 46.
        if (c.V0 != 0) {
            c.V0 = (ushort)memory.ReadU16(c.S1 + 48);
            if (c.V0 != 0)
                goto L43;
            c.V0 = (ushort)memory.ReadU16(c.S1 + 86);
            c.V1 = (ushort)memory.ReadU16(c.S1 + 48);
            c.V0 = (uint)(c.V0 + 1);
            c.V1 = (uint)(c.V1 | 1);
            memory.WriteU16(c.S1 + 86, (ushort)c.V0);
            memory.WriteU16(c.S1 + 48, (ushort)c.V1);
        } else {
            memory.WriteU16(c.S1 + 48, 0);
        }
        c.V0 = 2148073472;
        c.V0 = (ushort)memory.ReadU16(c.V0 + 29848);
        c.V0 = (uint)(c.V0 & 32);
        if (c.V0 != 0) {
            c.V0 = (ushort)memory.ReadU16(c.S1 + 46);
            if (c.V0 == 0) {
                c.V0 = (ushort)memory.ReadU16(c.S1 + 86);
                c.V1 = (ushort)memory.ReadU16(c.S1 + 46);
                c.V0 = (uint)(c.V0 - 1);
                c.V1 = (uint)(c.V1 | 1);
                memory.WriteU16(c.S1 + 86, (ushort)c.V0);
                memory.WriteU16(c.S1 + 46, (ushort)c.V1);
            }
        } else {
            memory.WriteU16(c.S1 + 46, 0);
        }
    // Common tail: the signed halfword at offset 86 indexes bytes at 2149056512 + 7705. That byte
    // minus 7, clamped to 0 when negative, picks a 4-byte row at 2149056512 + 7688; for example,
    // byte 9 gives row 2 at +7696, and byte 5 gives row 0.
    L43:
        c.V0 = (uint)(short)memory.ReadU16(c.S1 + 86);
        c.At = 2149056512;
        c.At += c.V0;
        c.V0 = (uint)memory.ReadU8(c.At + 7705);
        c.V1 = 2149056512;
        c.V1 += 7688;
        c.V0 = (uint)(c.V0 - 7);
        if ((int)c.V0 >= 0) {
            c.V0 = c.V0 << 2;
        } else {
            c.V0 = c.V0 << 2;
            c.V0 = 0;
            c.V0 = c.V0 << 2;
        }
        c.V1 = c.V0 + c.V1;
        // The row's first two bytes are sign-extended into halfwords 16 and 18, so 0xFE becomes
        // −2. The last two bytes are copied unchanged to bytes 70 and 71.
        c.V0 = (uint)memory.ReadU8(c.V1);
        c.V1 += 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        memory.WriteU16(c.S1 + 16, (ushort)c.V0);
        c.V0 = (uint)memory.ReadU8(c.V1);
        c.V1 += 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        memory.WriteU16(c.S1 + 18, (ushort)c.V0);
        c.V0 = (uint)memory.ReadU8(c.V1);
        memory.WriteU8(c.S1 + 70, (byte)c.V0);
        c.V0 = (uint)memory.ReadU8(c.V1 + 1);
        memory.WriteU8(c.S1 + 71, (byte)c.V0);
    // Restores S0 to S2 and RA and releases the 48-byte frame.
    L44:
        c.RA = (uint)memory.ReadU32(c.SP + 44);
        c.S2 = (uint)memory.ReadU32(c.SP + 40);
        c.S1 = (uint)memory.ReadU32(c.SP + 36);
        c.S0 = (uint)memory.ReadU32(c.SP + 32);
        c.SP += 48;
        return;
    // Uses S2 as the record, with the SP offsets of a 232-byte frame that L57 restores. After
    // InitializeEntity_no2 with the table at +2128, offsets 84 and 86 become 2 and 0.
    L45:
        c.A0 = 2149056512;
        c.A0 += 2128;
        c.RA = 2149346496;
        InitializeEntity_no2(c, memory);
        c.A0 = 4;
        c.V0 = 2;
        memory.WriteU16(c.S2 + 84, (ushort)c.V0);
        memory.WriteU16(c.S2 + 86, 0);
        // Calls the function pointer stored at 2147745792 − 14368 with 4 and 385. A sign-extended
        // −1 result sets offset 44 to 6 and leaves at once.
        c.V0 = 2147745792;
        c.V0 = (uint)memory.ReadU32(c.V0 - 14368);
        c.A1 = 385;
        c.RA = 2149346532;
        Dispatcher.Call(c, memory, c.V0);
        c.V0 = (uint)(c.V0 << 16);
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295;
        if (c.A0 != c.V0) {
            // Index n becomes a byte offset of 52n: (2n + n) << 2 = 12n, plus n is 13n, and << 2
            // gives 52n. For example, n = 3 gives 156 past 2148007936 + 28652.
            c.V0 = (uint)(c.A0 << 1);
        } else {
            c.V0 = (uint)(c.A0 << 1);
            c.V0 = 6;
            memory.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L57;
        }
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 << 2);
        c.V0 = (uint)(c.V0 + c.A0);
        c.V0 = (uint)(c.V0 << 2);
        c.V1 = 2148007936;
        c.V1 += 28652;
        c.S1 = c.V0 + c.V1;
        // The index goes to offset 100, which L53 reads again. The first record's address goes to
        // offset 128, and bit 0x800000 is set in the word at offset 52.
        c.V0 = (uint)memory.ReadU32(c.S2 + 52);
        c.V1 = 8388608;
        memory.WriteU32(c.S2 + 100, c.A0);
        memory.WriteU32(c.S2 + 128, c.S1);
        c.V0 = (uint)(c.V0 | c.V1);
        memory.WriteU32(c.S2 + 52, c.V0);
        // Fills the first record with fixed bytes and halfwords. All eight halfwords at 8, 20, 32,
        // 44 and 10, 22, 34, 46 receive S2's offset-2 value.
        c.V0 = 26;
        memory.WriteU16(c.S1 + 26, (ushort)c.V0);
        c.V0 = 415;
        memory.WriteU16(c.S1 + 14, (ushort)c.V0);
        c.V0 = 63;
        memory.WriteU8(c.S1 + 48, (byte)c.V0);
        memory.WriteU8(c.S1 + 24, (byte)c.V0);
        c.V0 = 192;
        memory.WriteU8(c.S1 + 25, (byte)c.V0);
        memory.WriteU8(c.S1 + 13, (byte)c.V0);
        c.V0 = 255;
        memory.WriteU8(c.S1 + 36, 0);
        memory.WriteU8(c.S1 + 12, 0);
        memory.WriteU8(c.S1 + 49, (byte)c.V0);
        memory.WriteU8(c.S1 + 37, (byte)c.V0);
        c.V0 = (ushort)memory.ReadU16(c.S2 + 2);
        c.S0 = 0;
        memory.WriteU16(c.S1 + 44, (ushort)c.V0);
        memory.WriteU16(c.S1 + 32, (ushort)c.V0);
        memory.WriteU16(c.S1 + 20, (ushort)c.V0);
        memory.WriteU16(c.S1 + 8, (ushort)c.V0);
        c.V1 = (ushort)memory.ReadU16(c.S2 + 2);
        c.V0 = 192;
        memory.WriteU16(c.S1 + 38, (ushort)c.V0);
        c.V0 = 51;
        memory.WriteU16(c.S1 + 50, (ushort)c.V0);
        memory.WriteU16(c.S1 + 46, (ushort)c.V1);
        memory.WriteU16(c.S1 + 34, (ushort)c.V1);
        memory.WriteU16(c.S1 + 22, (ushort)c.V1);
        memory.WriteU16(c.S1 + 10, (ushort)c.V1);
        // The word at a record's offset 0 links to the next record. The record reached this way is
        // saved at S2 + 124 as the start of the chain that L47 walks.
        c.S1 = (uint)memory.ReadU32(c.S1);
        c.S3 = 32;
        memory.WriteU32(c.S2 + 124, c.S1);
        c.S6 = 0;
        // Runs 8 × 3 × 8 = 192 iterations. Each one prepares a record with UnkPolyFunc2_no2,
        // writes parameters into the record it links to, clears the 2 bit (mask 65533) at that
        // linked record's offset 50, and moves two links ahead.
        while (true) {
            Interrupts.Poll(c, memory);
            // S2 is reset to 0 on each outer pass and stepped by 1344 per middle pass, so offset
            // 46 of each parameter record gets 0, 1344 or 2688. S5 << 9 puts 0 to 3584, in steps
            // of 512, at offset 26.
            c.S2 = 0;
            while (true) {
                Interrupts.Poll(c, memory);
                c.S5 = 0;
                c.S4 = c.S2;
                do {
                    Interrupts.Poll(c, memory);
                    c.A0 = c.S1;
                    c.RA = 2149346772;
                    UnkPolyFunc2_no2(c, memory);
                    c.V1 = (uint)memory.ReadU32(c.S1);
                    c.V0 = 26;
                    memory.WriteU16(c.S1 + 26, (ushort)c.V0);
                    c.V0 = 404;
                    memory.WriteU16(c.S1 + 14, (ushort)c.V0);
                    c.V0 = 16;
                    memory.WriteU8(c.S1 + 48, (byte)c.V0);
                    memory.WriteU8(c.S1 + 24, (byte)c.V0);
                    c.V0 = 80;
                    memory.WriteU8(c.S1 + 25, (byte)c.V0);
                    memory.WriteU8(c.S1 + 13, (byte)c.V0);
                    c.V0 = 96;
                    memory.WriteU8(c.S1 + 49, (byte)c.V0);
                    memory.WriteU8(c.S1 + 37, (byte)c.V0);
                    c.V0 = 4096;
                    memory.WriteU8(c.S1 + 36, 0);
                    memory.WriteU8(c.S1 + 12, 0);
                    memory.WriteU8(c.S1 + 40, (byte)c.S3);
                    memory.WriteU8(c.S1 + 28, (byte)c.S3);
                    memory.WriteU8(c.S1 + 16, (byte)c.S3);
                    memory.WriteU8(c.S1 + 4, (byte)c.S3);
                    memory.WriteU8(c.S1 + 41, 0);
                    memory.WriteU8(c.S1 + 29, 0);
                    memory.WriteU8(c.S1 + 17, 0);
                    memory.WriteU8(c.S1 + 5, 0);
                    memory.WriteU8(c.S1 + 42, 0);
                    memory.WriteU8(c.S1 + 30, 0);
                    memory.WriteU8(c.S1 + 18, 0);
                    memory.WriteU8(c.S1 + 6, 0);
                    memory.WriteU16(c.V1 + 34, (ushort)c.V0);
                    memory.WriteU16(c.V1 + 32, (ushort)c.V0);
                    c.V1 = (uint)memory.ReadU32(c.S1);
                    c.V0 = (uint)(c.S5 << 9);
                    memory.WriteU16(c.V1 + 26, (ushort)c.V0);
                    c.V0 = (uint)memory.ReadU32(c.S1);
                    memory.WriteU16(c.V0 + 44, 0);
                    c.V0 = (uint)memory.ReadU32(c.S1);
                    memory.WriteU16(c.V0 + 46, (ushort)c.S4);
                    c.V1 = (uint)memory.ReadU32(c.S1);
                    // Each parameter record starts with word 12 = −327680, word 16 = 0, halfword
                    // 20 = 128, halfword 10 = 0, and 4096 at offsets 32 and 34.
                    c.V0 = 4294639616;
                    memory.WriteU32(c.V1 + 12, c.V0);
                    c.V0 = (uint)memory.ReadU32(c.S1);
                    memory.WriteU32(c.V0 + 16, 0);
                    c.V1 = (uint)memory.ReadU32(c.S1);
                    c.V0 = 128;
                    memory.WriteU16(c.V1 + 20, (ushort)c.V0);
                    c.V0 = (uint)memory.ReadU32(c.S1);
                    memory.WriteU16(c.V0 + 10, 0);
                    c.V0 = 192;
                    memory.WriteU16(c.S1 + 38, (ushort)c.V0);
                    c.V0 = 115;
                    memory.WriteU16(c.S1 + 50, (ushort)c.V0);
                    c.S1 = (uint)memory.ReadU32(c.S1);
                    c.V0 = (ushort)memory.ReadU16(c.S1 + 50);
                    c.S5 += 1;
                    c.V0 = (uint)(c.V0 & 65533);
                    memory.WriteU16(c.S1 + 50, (ushort)c.V0);
                    c.V0 = (uint)((int)c.S5 < 8 ? 1 : 0);
                    c.S1 = (uint)memory.ReadU32(c.S1);
                } while (c.V0 != 0);
                c.S6 += 1;
                c.V0 = (uint)((int)c.S6 < 3 ? 1 : 0);
                if (c.V0 == 0)
                    break;
                c.S2 += 1344;
            }
            c.S2 += 1344;
            c.S0 += 1;
            c.V0 = (uint)((int)c.S0 < 8 ? 1 : 0);
            if (c.V0 == 0)
                break;
            c.S6 = 0;
        }
        // After the chain is built, the function pointer at 2147745792 − 14372 is called with
        // 2002, and control leaves through L57.
        c.S6 = 0;
        c.V0 = 2147745792;
        c.V0 = (uint)memory.ReadU32(c.V0 - 14372);
        c.A0 = 2002;
        c.RA = 2149347088;
        Dispatcher.Call(c, memory, c.V0);
        goto L57;
    // The timer at offset 134 reloads to 2 when it reaches zero and then bumps offset 136, so 136
    // rises by one every two frames. At 8 or more, 136 is pinned to 7 and offset 44 advances; for
    // example, 134 = 0 and 136 = 3 give 136 = 4 and 134 = 1.
    L46:
        c.V0 = (uint)(short)memory.ReadU16(c.S2 + 134);
        if (c.V0 != 0) {
            c.V1 = 2;
        } else {
            c.V1 = 2;
            c.V0 = (ushort)memory.ReadU16(c.S2 + 136);
            memory.WriteU16(c.S2 + 134, (ushort)c.V1);
            c.V0 = (uint)(c.V0 + 1);
            memory.WriteU16(c.S2 + 136, (ushort)c.V0);
        }
        c.V0 = (ushort)memory.ReadU16(c.S2 + 134);
        c.V1 = (uint)(short)memory.ReadU16(c.S2 + 136);
        c.V0 = (uint)(c.V0 - 1);
        c.V1 = (uint)((int)c.V1 < 8 ? 1 : 0);
        if (c.V1 != 0) {
            memory.WriteU16(c.S2 + 134, (ushort)c.V0);
        } else {
            memory.WriteU16(c.S2 + 134, (ushort)c.V0);
            c.V0 = (ushort)memory.ReadU16(c.S2 + 44);
            c.V1 = 7;
            memory.WriteU16(c.S2 + 136, (ushort)c.V1);
            c.V0 = (uint)(c.V0 + 1);
            memory.WriteU16(c.S2 + 44, (ushort)c.V0);
        }
    // Draws rows of the chain starting at S2 + 124: offset 136 + 1 rows, or none when that count
    // is zero or negative. The geometry screen is set to 512 with its offset at this record's
    // offsets 2 and 6, and SP + 160 counts the rows that reached the end.
    L47:
        c.A0 = 512;
        c.RA = 2149347180;
        SoTN_main.SetGeomScreen(c, memory);
        c.A0 = (uint)(short)memory.ReadU16(c.S2 + 2);
        c.A1 = (uint)(short)memory.ReadU16(c.S2 + 6);
        c.S6 = 0;
        memory.WriteU32(c.SP + 160, 0);
        c.RA = 2149347200;
        SoTN_main.SetGeomOffset(c, memory);
        c.V0 = (uint)(short)memory.ReadU16(c.S2 + 136);
        c.S1 = (uint)memory.ReadU32(c.S2 + 124);
        c.V0 = (uint)(c.V0 + 1);
        if ((int)c.V0 <= 0) {
            c.T0 = c.SP + 96;
        } else {
            c.T0 = c.SP + 96;
            c.S3 = c.SP + 112;
            memory.WriteU32(c.SP + 168, c.T0);
            do {
                Interrupts.Poll(c, memory);
                // Adds word 12 of the parameter record to the 32-bit value made from halfword 20
                // (high) and halfword 22 (low), then splits the sum back into them. When word 12
                // is below −16384, it is raised by 14336.
                c.V1 = (uint)memory.ReadU32(c.S1);
                c.V0 = (uint)(short)memory.ReadU16(c.V1 + 20);
                c.A0 = (uint)(short)memory.ReadU16(c.V1 + 22);
                c.A1 = (uint)memory.ReadU32(c.V1 + 12);
                c.V0 = (uint)(c.V0 << 16);
                c.S4 = c.A0 + c.V0;
                c.S4 = (uint)(c.S4 + c.A1);
                memory.WriteU16(c.V1 + 22, (ushort)c.S4);
                c.V0 = (uint)memory.ReadU32(c.S1);
                c.V1 = (uint)((int)c.S4 >> 16);
                memory.WriteU16(c.V0 + 20, (ushort)c.V1);
                c.A1 = (uint)memory.ReadU32(c.S1);
                c.A0 = (uint)memory.ReadU32(c.A1 + 12);
                c.V0 = (uint)((int)c.A0 < -16384 ? 1 : 0);
                if (c.V0 == 0) {
                    c.S4 = c.V1;
                } else {
                    c.S4 = c.V1;
                    c.V0 = (uint)(c.A0 + 14336);
                    memory.WriteU32(c.A1 + 12, c.V0);
                }
                // A high halfword under 8 ends the row: the finished count rises, offset 132 grows
                // by 4, and the 48 records that follow, 52 bytes apart, get 8 at offset 50.
                c.V0 = (uint)memory.ReadU32(c.S1);
                c.V0 = (uint)(short)memory.ReadU16(c.V0 + 20);
                c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V1 = 8;
                } else {
                    c.V1 = 8;
                    c.T0 = (uint)memory.ReadU32(c.SP + 160);
                    c.T0 = (uint)(c.T0 + 1);
                    memory.WriteU32(c.SP + 160, c.T0);
                    c.V0 = (ushort)memory.ReadU16(c.S2 + 132);
                    c.S0 = 47;
                    c.V0 = (uint)(c.V0 + 4);
                    memory.WriteU16(c.S2 + 132, (ushort)c.V0);
                    while (true) {
                        Interrupts.Poll(c, memory);
                        memory.WriteU16(c.S1 + 50, (ushort)c.V1);
                        c.S0 = (uint)(c.S0 - 1);
                        if ((int)c.S0 < 0)
                            break;
                        c.S1 += 52;
                    }
                    c.S1 += 52;
                    goto L48;
                }
                // Otherwise 24 records are projected. The point (S4, 0, 0) is rotated by the
                // record's angles at 44, 46 and 26 and placed at depth 512 with RotTransPers. A
                // second matrix, built from the vector at +7956 and offset by that screen point
                // minus offsets 2 and 6, is scaled by halfwords 32 and 34 and projects the
                // vertices at +7880 to +7904 into offsets 8, 20, 32 and 44.
                c.S5 = 0;
                c.FP = c.SP + 152;
                c.S7 = c.SP + 156;
                do {
                    Interrupts.Poll(c, memory);
                    c.V0 = (uint)memory.ReadU32(c.S1);
                    c.V0 = (ushort)memory.ReadU16(c.V0 + 44);
                    memory.WriteU16(c.SP + 88, (ushort)c.V0);
                    c.V0 = (uint)memory.ReadU32(c.S1);
                    c.V0 = (ushort)memory.ReadU16(c.V0 + 46);
                    memory.WriteU16(c.SP + 90, (ushort)c.V0);
                    c.V0 = (uint)memory.ReadU32(c.S1);
                    c.A0 = c.SP + 88;
                    c.V0 = (ushort)memory.ReadU16(c.V0 + 26);
                    c.A1 = c.S3;
                    memory.WriteU16(c.SP + 92, (ushort)c.V0);
                    c.RA = 2149347472;
                    SoTN_main.RotMatrix(c, memory);
                    c.A0 = c.S3;
                    c.A1 = (uint)memory.ReadU32(c.SP + 168);
                    c.V0 = 512;
                    memory.WriteU32(c.SP + 96, 0);
                    memory.WriteU32(c.SP + 100, 0);
                    memory.WriteU32(c.SP + 104, c.V0);
                    c.RA = 2149347500;
                    SoTN_main.TransMatrix(c, memory);
                    c.A0 = c.S3;
                    c.RA = 2149347508;
                    SoTN_main.SetRotMatrix(c, memory);
                    c.A0 = c.S3;
                    c.RA = 2149347516;
                    SoTN_main.SetTransMatrix(c, memory);
                    c.A0 = c.SP + 144;
                    c.A1 = c.SP + 80;
                    c.A2 = c.FP;
                    c.A3 = c.S7;
                    memory.WriteU16(c.SP + 144, (ushort)c.S4);
                    memory.WriteU16(c.SP + 146, 0);
                    memory.WriteU16(c.SP + 148, 0);
                    c.RA = 2149347548;
                    SoTN_main.RotTransPers(c, memory);
                    c.A0 = 2149056512;
                    c.A0 += 7956;
                    c.A1 = c.S3;
                    c.S0 = c.V0;
                    c.RA = 2149347568;
                    SoTN_main.RotMatrix(c, memory);
                    c.A0 = c.S3;
                    // The low halfword of RotTransPers's result is sign-extended and multiplied by
                    // 4 (<< 16 then >> 14) to become the Z translation.
                    c.S0 = (uint)(c.S0 << 16);
                    c.V0 = (uint)(short)memory.ReadU16(c.SP + 80);
                    c.V1 = (uint)(short)memory.ReadU16(c.S2 + 2);
                    c.A1 = (uint)memory.ReadU32(c.SP + 168);
                    c.V0 = (uint)(c.V0 - c.V1);
                    memory.WriteU32(c.SP + 96, c.V0);
                    c.V0 = (uint)(short)memory.ReadU16(c.SP + 82);
                    c.V1 = (uint)(short)memory.ReadU16(c.S2 + 6);
                    c.S0 = (uint)((int)c.S0 >> 14);
                    memory.WriteU32(c.SP + 104, c.S0);
                    c.V0 = (uint)(c.V0 - c.V1);
                    memory.WriteU32(c.SP + 100, c.V0);
                    c.RA = 2149347624;
                    SoTN_main.TransMatrix(c, memory);
                    c.V0 = (uint)memory.ReadU32(c.S1);
                    c.V0 = (uint)(short)memory.ReadU16(c.V0 + 32);
                    c.A0 = c.S3;
                    memory.WriteU32(c.SP + 96, c.V0);
                    c.V0 = (uint)memory.ReadU32(c.S1);
                    c.A1 = (uint)memory.ReadU32(c.SP + 168);
                    c.V1 = (uint)(short)memory.ReadU16(c.V0 + 34);
                    c.V0 = 4096;
                    memory.WriteU32(c.SP + 104, c.V0);
                    memory.WriteU32(c.SP + 100, c.V1);
                    c.RA = 2149347672;
                    SoTN_main.ScaleMatrix(c, memory);
                    c.A0 = c.S3;
                    c.RA = 2149347680;
                    SoTN_main.SetRotMatrix(c, memory);
                    c.A0 = c.S3;
                    c.RA = 2149347688;
                    SoTN_main.SetTransMatrix(c, memory);
                    c.A0 = 2149056512;
                    c.A0 += 7880;
                    c.A1 = 2149056512;
                    c.A1 += 7888;
                    c.A2 = 2149056512;
                    c.A2 += 7896;
                    c.A3 = 2149056512;
                    c.A3 += 7904;
                    // RotTransPers4 takes its last six arguments from SP + 16 to SP + 36: the four
                    // output points inside the record, then the two result words at SP + 152 and
                    // SP + 156.
                    c.V0 = c.S1 + 8;
                    memory.WriteU32(c.SP + 16, c.V0);
                    c.V0 = c.S1 + 20;
                    memory.WriteU32(c.SP + 20, c.V0);
                    c.V0 = c.S1 + 32;
                    memory.WriteU32(c.SP + 24, c.V0);
                    c.V0 = c.S1 + 44;
                    memory.WriteU32(c.SP + 28, c.V0);
                    memory.WriteU32(c.SP + 32, c.FP);
                    memory.WriteU32(c.SP + 36, c.S7);
                    c.RA = 2149347764;
                    SoTN_main.RotTransPers4(c, memory);
                    // After projecting, the scale at 32 and 34 shrinks by 16 and the angles at 26,
                    // 44 and 46 grow by 8, 16 and 32, so each row changes from frame to frame. S1
                    // then moves two links on.
                    c.V1 = (uint)memory.ReadU32(c.S1);
                    c.V0 = (ushort)memory.ReadU16(c.V1 + 34);
                    c.V0 = (uint)(c.V0 - 16);
                    memory.WriteU16(c.V1 + 34, (ushort)c.V0);
                    memory.WriteU16(c.V1 + 32, (ushort)c.V0);
                    c.V1 = (uint)memory.ReadU32(c.S1);
                    c.V0 = (ushort)memory.ReadU16(c.V1 + 26);
                    c.V0 = (uint)(c.V0 + 8);
                    memory.WriteU16(c.V1 + 26, (ushort)c.V0);
                    c.V1 = (uint)memory.ReadU32(c.S1);
                    c.V0 = (ushort)memory.ReadU16(c.V1 + 44);
                    c.V0 = (uint)(c.V0 + 16);
                    memory.WriteU16(c.V1 + 44, (ushort)c.V0);
                    c.V1 = (uint)memory.ReadU32(c.S1);
                    c.V0 = (ushort)memory.ReadU16(c.V1 + 46);
                    c.S5 += 1;
                    c.V0 = (uint)(c.V0 + 32);
                    memory.WriteU16(c.V1 + 46, (ushort)c.V0);
                    c.S1 = (uint)memory.ReadU32(c.S1);
                    c.V0 = (uint)((int)c.S5 < 24 ? 1 : 0);
                    c.S1 = (uint)memory.ReadU32(c.S1);
                } while (c.V0 != 0);
            L48:
                c.V0 = (uint)(short)memory.ReadU16(c.S2 + 136);
                c.S6 += 1;
                c.V0 = (uint)(c.V0 + 1);
                c.V0 = (uint)((int)c.S6 < (int)c.V0 ? 1 : 0);
            } while (c.V0 != 0);
        }
        // When exactly eight rows have finished, offset 44 advances. Offset 132 then becomes the
        // half-size of the square polygon at offset 128.
        c.T0 = (uint)memory.ReadU32(c.SP + 160);
        c.V0 = 8;
        if (c.T0 == c.V0) {
            c.V0 = (ushort)memory.ReadU16(c.S2 + 44);
            c.V0 = (uint)(c.V0 + 1);
            memory.WriteU16(c.S2 + 44, (ushort)c.V0);
        }
        c.V0 = (uint)(short)memory.ReadU16(c.S2 + 132);
        c.S1 = (uint)memory.ReadU32(c.S2 + 128);
        c.S4 = (uint)(short)memory.ReadU16(c.S2 + 2);
        memory.WriteU32(c.SP + 152, c.V0);
        c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
        goto L52;
    // Moves the record, adds 8192 to the speed at offset 12, and calls the pointer at 2147745792 −
    // 14404 with X, Y + 4, a result block at SP + 40, and 0.
    L49:
        c.RA = 2149347972;
        MoveEntity_no2(c, memory);
        c.A2 = c.SP + 40;
        c.A3 = 0;
        c.A0 = (uint)(short)memory.ReadU16(c.S2 + 2);
        c.V0 = (uint)memory.ReadU32(c.S2 + 12);
        c.A1 = (ushort)memory.ReadU16(c.S2 + 6);
        c.V0 = (uint)(c.V0 + 8192);
        c.A1 = (uint)(c.A1 + 4);
        c.A1 = (uint)(c.A1 << 16);
        memory.WriteU32(c.S2 + 12, c.V0);
        c.V0 = 2147745792;
        c.V0 = (uint)memory.ReadU32(c.V0 - 14404);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149348028;
        Dispatcher.Call(c, memory, c.V0);
        // When bit 0 of the result block is set, the speed becomes 0, Y grows by the halfword at
        // SP + 64, and offset 132 drops by one. Reaching zero sets offset 44 to 5 and leaves.
        c.V0 = (uint)memory.ReadU32(c.SP + 40);
        c.V0 = (uint)(c.V0 & 1);
        if (c.V0 != 0) {
            c.V0 = (ushort)memory.ReadU16(c.S2 + 6);
            memory.WriteU32(c.S2 + 12, 0);
            c.A0 = (ushort)memory.ReadU16(c.SP + 64);
            c.V1 = (ushort)memory.ReadU16(c.S2 + 132);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V1 = (uint)(c.V1 - 1);
            memory.WriteU16(c.S2 + 132, (ushort)c.V1);
            c.V1 = (uint)(c.V1 << 16);
            if (c.V1 != 0) {
                memory.WriteU16(c.S2 + 6, (ushort)c.V0);
            } else {
                memory.WriteU16(c.S2 + 6, (ushort)c.V0);
                c.V0 = 5;
                memory.WriteU16(c.S2 + 44, (ushort)c.V0);
                goto L57;
            }
        }
    // A positive size shrinks by 32 per frame (100 → 68 → 36 → 4 → −28). A size of 0 or less is
    // reset to 16, and offset 44 is set to 5.
    L50:
        c.V0 = (uint)(short)memory.ReadU16(c.S2 + 132);
        if ((int)c.V0 <= 0) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = (uint)(c.V1 - 32);
            memory.WriteU16(c.S2 + 132, (ushort)c.V0);
            goto L51;
        }
        c.V0 = 16;
        memory.WriteU16(c.S2 + 132, (ushort)c.V0);
        c.V0 = 5;
        memory.WriteU16(c.S2 + 44, (ushort)c.V0);
    L51:
        c.V0 = (uint)(short)memory.ReadU16(c.S2 + 132);
        c.S1 = (uint)memory.ReadU32(c.S2 + 128);
        c.S4 = (uint)(short)memory.ReadU16(c.S2 + 2);
        memory.WriteU32(c.SP + 152, c.V0);
        // This path clamps sizes of 225 or more to 224. The L47 path tests under 257 instead, so
        // sizes up to 256 pass unchanged there.
        c.V0 = (uint)((int)c.V0 < 225 ? 1 : 0);
    L52:
        if (c.V0 != 0) {
            c.V0 = 224;
        } else {
            c.V0 = 224;
            memory.WriteU32(c.SP + 152, c.V0);
        }
        // Only the low halfword of SP + 152 is read, so the corner sums use the size modulo 65536.
        c.V0 = (ushort)memory.ReadU16(c.SP + 152);
        c.V1 = (uint)(c.S4 - c.V0);
        c.A0 = (uint)(c.V0 + c.S4);
        memory.WriteU16(c.S1 + 32, (ushort)c.V1);
        memory.WriteU16(c.S1 + 8, (ushort)c.V1);
        memory.WriteU16(c.S1 + 44, (ushort)c.A0);
        memory.WriteU16(c.S1 + 20, (ushort)c.A0);
        c.S4 = (uint)(short)memory.ReadU16(c.S2 + 6);
        c.V1 = (uint)(c.S4 - c.V0);
        c.V0 = (uint)(c.V0 + c.S4);
        memory.WriteU16(c.S1 + 22, (ushort)c.V1);
        memory.WriteU16(c.S1 + 10, (ushort)c.V1);
        memory.WriteU16(c.S1 + 46, (ushort)c.V0);
        memory.WriteU16(c.S1 + 34, (ushort)c.V0);
        goto L57;
    // Calls the pointer at 2147745792 − 14412 with the index saved at offset 100, advances offset
    // 44, and lowers offset 6 by 4 before the table step.
    L53:
        c.A0 = (uint)memory.ReadU32(c.S2 + 100);
        c.V0 = 2147745792;
        c.V0 = (uint)memory.ReadU32(c.V0 - 14412);
        c.RA = 2149348268;
        Dispatcher.Call(c, memory, c.V0);
        c.V1 = (ushort)memory.ReadU16(c.S2 + 44);
        c.V0 = (ushort)memory.ReadU16(c.S2 + 6);
        c.V1 = (uint)(c.V1 + 1);
        c.V0 = (uint)(c.V0 - 4);
        memory.WriteU16(c.S2 + 6, (ushort)c.V0);
        memory.WriteU16(c.S2 + 44, (ushort)c.V1);
    // An offset-48 value under 17 indexes halfwords at 2149056512 + 7912. If the low 12 bits are
    // under 128, offset 38 is set to 3; otherwise 128 is subtracted and offset 38 is set to 10,
    // each with its own word at offset 40. For example, 0x0085 gives 133, so 38 = 10 and 48 = 5 |
    // 0x8000.
    L54:
        c.V1 = (ushort)memory.ReadU16(c.S2 + 48);
        c.V0 = (uint)(c.V1 < 17 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = c.V1 << 1;
        } else {
            c.V0 = c.V1 << 1;
            // At 17 or more, a nonzero global at 2147745792 − 13920 forces index 23 with offset 38
            // = 3. Otherwise offset 38 = 11, and offset 48 is reloaded from the table entry for
            // its current value without setting bit 15.
            c.V0 = 2147745792;
            c.V0 = (uint)memory.ReadU32(c.V0 - 13920);
            if (c.V0 == 0) {
                c.V1 = 23;
            } else {
                c.V1 = 23;
                memory.WriteU16(c.S2 + 48, (ushort)c.V1);
                memory.WriteU16(c.S2 + 48, (ushort)c.V1);
                c.V1 = (ushort)memory.ReadU16(c.S2 + 48);
                c.V0 = 3;
                memory.WriteU16(c.S2 + 38, (ushort)c.V0);
                c.V0 = 2149318656;
                c.V0 -= 10932;
                memory.WriteU32(c.S2 + 40, c.V0);
                c.V0 = 16;
                memory.WriteU16(c.S2 + 82, 0);
                memory.WriteU16(c.S2 + 80, 0);
                goto L56;
            }
            c.V0 = 11;
            memory.WriteU16(c.S2 + 38, (ushort)c.V0);
            c.V0 = 2149318656;
            c.V0 -= 6152;
            memory.WriteU32(c.S2 + 40, c.V0);
            c.V0 = (ushort)memory.ReadU16(c.S2 + 48);
            c.V1 = 16;
            memory.WriteU16(c.S2 + 82, 0);
            memory.WriteU16(c.S2 + 80, 0);
            memory.WriteU8(c.S2 + 109, (byte)c.V1);
            c.V0 = c.V0 << 1;
            c.At = 2149056512;
            c.At += c.V0;
            c.V0 = (ushort)memory.ReadU16(c.At + 7912);
            memory.WriteU16(c.S2 + 44, 0);
            memory.WriteU16(c.S2 + 48, (ushort)c.V0);
            goto L57;
        }
        c.At = 2149056512;
        c.At += c.V0;
        c.V0 = (ushort)memory.ReadU16(c.At + 7912);
        c.V1 = (uint)(c.V0 & 4095);
        memory.WriteU16(c.S2 + 48, (ushort)c.V0);
        c.V0 = (uint)((int)c.V1 < 128 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 3;
        } else {
            c.V0 = 3;
            memory.WriteU16(c.S2 + 38, (ushort)c.V0);
            c.V0 = 2149318656;
            c.V0 -= 10932;
            memory.WriteU32(c.S2 + 40, c.V0);
            memory.WriteU16(c.S2 + 82, 0);
            memory.WriteU16(c.S2 + 80, 0);
            goto L55;
        }
        c.V1 = (uint)(c.V1 - 128);
        c.V0 = 10;
        memory.WriteU16(c.S2 + 38, (ushort)c.V0);
        c.V0 = 2149318656;
        c.V0 -= 8352;
        memory.WriteU32(c.S2 + 40, c.V0);
    L55:
        memory.WriteU16(c.S2 + 48, (ushort)c.V1);
        c.V1 = (ushort)memory.ReadU16(c.S2 + 48);
        c.V0 = 16;
    // Shared finish: byte 109 = 16, offset 44 = 0, and bit 15 is set on offset 48. That keeps the
    // value at 32768 or more, so the next visit takes the 17-or-more branch.
    L56:
        memory.WriteU8(c.S2 + 109, (byte)c.V0);
        memory.WriteU16(c.S2 + 44, 0);
        c.V1 = (uint)(c.V1 | 32768);
        memory.WriteU16(c.S2 + 48, (ushort)c.V1);
    // Restores RA, FP and S0 to S7 from the 232-byte frame and releases it.
    L57:
        c.RA = (uint)memory.ReadU32(c.SP + 228);
        c.FP = (uint)memory.ReadU32(c.SP + 224);
        c.S7 = (uint)memory.ReadU32(c.SP + 220);
        c.S6 = (uint)memory.ReadU32(c.SP + 216);
        c.S5 = (uint)memory.ReadU32(c.SP + 212);
        c.S4 = (uint)memory.ReadU32(c.SP + 208);
        c.S3 = (uint)memory.ReadU32(c.SP + 204);
        c.S2 = (uint)memory.ReadU32(c.SP + 200);
        c.S1 = (uint)memory.ReadU32(c.SP + 196);
        c.S0 = (uint)memory.ReadU32(c.SP + 192);
        c.SP += 232;
    }
}
