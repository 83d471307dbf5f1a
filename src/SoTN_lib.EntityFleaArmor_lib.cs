/*
 * Runs one update of an entity whose step halfword at offset 44 picks a handler address from a
 * word table in emulated memory. Addresses this method knows jump to labelled blocks inside it,
 * and any other address goes to Dispatcher.Call. Registers live in CpuContext and all entity state
 * lives in memory reached through PSMemory, so every field is the entity pointer plus a byte
 * offset. The Flea, Debris and debug blocks end in Epilogue, the Other blocks in ShortEpilogue,
 * and the Third blocks mostly in func_801D1274. Handlers pass state between updates only through
 * entity fields, chiefly the step, velocities at 8 and 12, facing at 20 and counters such as 46,
 * 124, 125 and 128.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_lib
{
    /// <summary>
    /// Entry point. A0 holds the entity address, which is copied to S1. For the Flea, Debris and
    /// debug steps, the saved registers are restored at Epilogue before returning.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityFleaArmor_lib(CpuContext c, IMemory m)
    {
        // All reads and writes go through PSMemory; the cast throws InvalidCastException if m is
        // any other IMemory implementation.
        var ram = (PSMemory)m;
        // Bit 0 of the word at 2149056512+6860 is tested below. When it is set, bit 256 of the
        // entity's flag word at 52 is forced on before the step is chosen.
        c.V0 = 2149056512u;
        c.V0 = ram.ReadU32(c.V0 + 6860u);
        // Reserves a 96-byte frame and saves RA and S0 to S4 at offsets 72 to 92. Epilogue reloads
        // the same slots, so the two lists must stay matched.
        c.SP = c.SP - 96u;
        ram.WriteU32(c.SP + 76u, c.S1);
        // S1 keeps the entity pointer for all the Flea, Debris and Third blocks. Calls to the
        // library routines below rely on it surviving them.
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 92u, c.RA);
        ram.WriteU32(c.SP + 88u, c.S4);
        ram.WriteU32(c.SP + 84u, c.S3);
        ram.WriteU32(c.SP + 80u, c.S2);
        c.V0 = c.V0 & 1u;
        ram.WriteU32(c.SP + 72u, c.S0);
        if (c.V0 != 0u)
        {
            c.V0 = ram.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 | 256u;
            ram.WriteU32(c.S1 + 52u, c.V0);
        }
        // A step below 8 is raised to 8 whenever flag 256 is on, whether that came from the global
        // bit above or was already set. For example, step 3 with flag 256 resumes at step 8.
        c.V0 = ram.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 < 8u ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = ram.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                c.V0 = 8u;
                ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
            }
            else
            {
                c.V0 = 8u;
            }
        }
        // Steps 17 and above have no table entry, so the update ends at Epilogue without running
        // any handler.
        c.V1 = ram.ReadU16(c.S1 + 44u);
        c.V0 = c.V1 < 17u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto Epilogue;
        }
        // Handler address is the word at 2149253120 + step*4 - 8952. Step 0 reads 8952 bytes below
        // the base, and step 2 reads 8944 bytes below it.
        c.V0 = c.V1 << 2;
        c.At = 2149253120u;
        c.At = c.At + c.V0;
        c.V0 = ram.ReadU32(c.At - 8952u);
        // Each table word equal to one of these addresses jumps to the block of that name instead
        // of going through the dispatcher.
        switch (c.V0)
        {
        case 2149382808u:
            goto FleaInit;
        case 2149382860u:
            goto FleaFall;
        case 2149382908u:
            goto FleaIdle;
        case 2149383016u:
            goto FleaHop;
        case 2149383396u:
            goto FleaJump;
        case 2149383824u:
            goto FleaDeath;
        case 2149384172u:
            goto DebrisMove;
        case 2149384208u:
            goto DebugStep;
        case 2149384352u:
            goto Epilogue;
        case 2149385148u:
            goto OtherInit;
        case 2149385236u:
            goto OtherIdle;
        case 2149385308u:
            goto OtherMove;
        case 2149385324u:
            goto OtherAttackSelect;
        case 2149385668u:
            goto OtherAirborne;
        case 2149385956u:
            goto ThirdInit;
        case 2149386072u:
            goto ThirdFall;
        case 2149386424u:
            goto ThirdGrowPrim;
        case 2149386872u:
            goto ThirdShake;
        case 2149387108u:
            goto ThirdShrinkPrim;
        case 2149387500u:
            goto ThirdStretchPrim;
        case 2149387824u:
            goto ThirdWalk;
        case 2149387916u:
            goto ThirdAttack;
        case 2149387992u:
            goto ThirdPrimReset;
        case 2149388396u:
            goto ThirdFinalPrim;
        default:
            break;
        }

        // Any other table address is run through Dispatcher.Call with the current registers.
        Dispatcher.Call(c, m, c.V0);
        return;
    // Initialises the entity from the data at 2149056512+2492. It then builds an entity of id 75
    // at S1+188 from this one and sets bits 16 and 32 (mask 48) in the byte at 24.
    FleaInit:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2492u;
        c.RA = 2149382824u;
        InitializeEntity_lib(c, m);
        c.A0 = 75u;
        c.A1 = c.S1;
        c.A2 = c.S1 + 188u;
        c.RA = 2149382840u;
        CreateEntityFromEntity_lib(c, m);
        c.V0 = ram.ReadU8(c.S1 + 24u);
        c.V0 = c.V0 | 48u;
        ram.WriteU8(c.S1 + 24u, (byte)c.V0);
        goto Epilogue;
    // Moves to the next step only when bit 0 of the UnkCollisionFunc3_lib result (data at +11660)
    // is set. Otherwise the step is left unchanged and the check repeats on the next update.
    FleaFall:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 11660u;
        c.RA = 2149382876u;
        UnkCollisionFunc3_lib(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) { goto Epilogue; }
        c.V0 = ram.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto Epilogue;
    // Animates with the data at +11640. Facing at 20 is then set to the inverse of bit 0 returned
    // by the routine at 2149329316, so a result with bit 0 clear gives facing 1.
    FleaIdle:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 11640u;
        c.A1 = c.S1;
        c.RA = 2149382924u;
        AnimateEntity_lib(c, m);
        c.RA = 2149382932u;
        Dispatcher.Call(c, m, 2149329316u);
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 ^ 1u;
        ram.WriteU16(c.S1 + 20u, (ushort)c.V0);
        c.RA = 2149382948u;
        // Nothing more happens until the GetDistanceToPlayerX_lib result, compared as a signed
        // value, drops below 112.
        GetDistanceToPlayerX_lib(c, m);
        c.V0 = (int)c.V0 < 112 ? 1u : 0u;
        if (c.V0 == 0u) { goto Epilogue; }
        // X velocity is +131072 when facing is nonzero and -131072 (stored as 4294836224) when it
        // is zero. FleaHopLand and FleaJump use the same sign rule.
        c.V0 = ram.ReadU16(c.S1 + 20u);
        if (c.V0 != 0u)
        {
            c.V0 = 131072u;
        }
        else
        {
            c.V0 = 4294836224u;
        }
        ram.WriteU32(c.S1 + 8u, c.V0);
        // Y velocity becomes -32768 and byte 124 is cleared. Either condition alone routes the
        // next FleaHop updates to FleaHopLand. Halfwords 80 and 82 are zeroed and the step set to
        // 3.
        c.V0 = 4294934528u;
        ram.WriteU32(c.S1 + 12u, c.V0);
        c.V0 = 3u;
        ram.WriteU8(c.S1 + 124u, (byte)0);
        ram.WriteU16(c.S1 + 80u, (ushort)0);
        ram.WriteU16(c.S1 + 82u, (ushort)0);
        ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto Epilogue;
    // The walking branch runs only while Y velocity is exactly zero and byte 124 is nonzero. If
    // either check fails, the update goes to FleaHopLand.
    FleaHop:
        c.V0 = ram.ReadU32(c.S1 + 12u);
        if (c.V0 != 0u) { goto FleaHopLand; }
        c.V0 = ram.ReadU8(c.S1 + 124u);
        if (c.V0 == 0u) { goto FleaHopLand; }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 11652u;
        c.A1 = c.S1;
        c.RA = 2149383064u;
        AnimateEntity_lib(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 11676u;
        c.RA = 2149383080u;
        UnkCollisionFunc2_lib(c, m);
        // Byte 125 counts walking updates. When its low two bits are zero (values 4, 8, ...), the
        // routine at 2149334244 is called and the counter is reset to 0, so that call happens on
        // every fourth update.
        c.V1 = ram.ReadU8(c.S1 + 125u);
        c.V1 = c.V1 + 1u;
        ram.WriteU8(c.S1 + 125u, (byte)c.V1);
        c.V1 = ram.ReadU8(c.S1 + 125u);
        c.V1 = c.V1 & 3u;
        // S0 keeps the UnkCollisionFunc2_lib result for HopAfterRandom, because the later calls
        // overwrite V0.
        c.S0 = c.V0;
        if (c.V1 != 0u) { goto HopRandom; }
        // Arguments are A0 = entity, A1 = 1, A2 = 1, A3 = 0, with stack words 16 and 3 and a last
        // word of -2 when facing is nonzero.
        c.V0 = ram.ReadU16(c.S1 + 20u);
        c.A0 = c.S1;
        if (c.V0 == 0u) { goto HopDustLeft; }
        c.A1 = 1u;
        c.A2 = 1u;
        c.A3 = 0u;
        c.V0 = 16u;
        ram.WriteU32(c.SP + 16u, c.V0);
        c.V0 = 3u;
        ram.WriteU32(c.SP + 20u, c.V0);
        c.V0 = 4294967294u;
        goto HopDust;
    // Same arguments as the facing-nonzero case except that the last stack word is +2.
    HopDustLeft:
        c.A1 = 1u;
        c.A2 = 1u;
        c.A3 = 0u;
        c.V0 = 16u;
        ram.WriteU32(c.SP + 16u, c.V0);
        c.V0 = 3u;
        ram.WriteU32(c.SP + 20u, c.V0);
        c.V0 = 2u;
    HopDust:
        ram.WriteU32(c.SP + 24u, c.V0);
        c.RA = 2149383208u;
        Dispatcher.Call(c, m, 2149334244u);
        ram.WriteU8(c.S1 + 125u, (byte)0);
    // When the random value's low five bits are all zero (one value in 32), walking stops. Byte
    // 124 is cleared and Y velocity set to -131072, which also skips the distance check.
    HopRandom:
        c.RA = 2149383220u;
        Random_lib(c, m);
        c.V0 = c.V0 & 31u;
        if (c.V0 != 0u)
        {
            c.V0 = 4294836224u;
            goto HopCheckDistance;
        }
        c.V0 = 4294836224u;
        ram.WriteU8(c.S1 + 124u, (byte)0);
        ram.WriteU32(c.S1 + 12u, c.V0);
        goto HopAfterRandom;
    // Otherwise a GetDistanceToPlayerX_lib result below 64 (signed) sets step 4 and clears
    // halfwords 80, 82 and 46.
    HopCheckDistance:
        c.RA = 2149383252u;
        GetDistanceToPlayerX_lib(c, m);
        c.V0 = (int)c.V0 < 64 ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = 4u;
            ram.WriteU16(c.S1 + 80u, (ushort)0);
            ram.WriteU16(c.S1 + 82u, (ushort)0);
            ram.WriteU16(c.S1 + 46u, (ushort)0);
            ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
        }
        else
        {
            c.V0 = 4u;
        }
    // Uses the collision result saved in S0. With bit 128 set the entity leaves for step 4, and if
    // any of bits 0 to 3 are also set it flips facing first. For example, 129 flips then leaves,
    // while 128 leaves without flipping.
    HopAfterRandom:
        c.V0 = c.S0 & 128u;
        if (c.V0 == 0u)
        {
            c.V0 = c.S0 & 15u;
            goto Epilogue;
        }
        c.V0 = c.S0 & 15u;
        if (c.V0 != 0u)
        {
            c.V0 = ram.ReadU16(c.S1 + 20u);
            c.V0 = c.V0 ^ 1u;
            ram.WriteU16(c.S1 + 20u, (ushort)c.V0);
        }
        c.V0 = 4u;
        ram.WriteU16(c.S1 + 80u, (ushort)0);
        ram.WriteU16(c.S1 + 82u, (ushort)0);
        goto SetStep;
    // On bit 0 of UnkCollisionFunc3_lib (data at +11660), X velocity is set from facing and byte
    // 124 becomes 1, which re-enables the walking branch. The step does not change here.
    FleaHopLand:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 11660u;
        c.RA = 2149383348u;
        UnkCollisionFunc3_lib(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) { goto Epilogue; }
        c.V0 = ram.ReadU16(c.S1 + 20u);
        if (c.V0 != 0u)
        {
            c.V0 = 131072u;
        }
        else
        {
            c.V0 = 4294836224u;
        }
        ram.WriteU32(c.S1 + 8u, c.V0);
        c.V0 = 1u;
        ram.WriteU8(c.S1 + 124u, (byte)c.V0);
        goto Epilogue;
    // Halfword 46 is zero only on this step's first update. That update sets velocities and plays
    // a sound, then increments 46 so later updates go straight to JumpMove.
    FleaJump:
        c.V0 = ram.ReadU16(c.S1 + 46u);
        if (c.V0 != 0u) { goto JumpMove; }
        c.V0 = ram.ReadU16(c.S1 + 20u);
        if (c.V0 != 0u)
        {
            c.V0 = 131072u;
        }
        else
        {
            c.V0 = 4294836224u;
        }
        ram.WriteU32(c.S1 + 8u, c.V0);
        c.RA = 2149383440u;
        Random_lib(c, m);
        c.V0 = c.V0 & 1u;
        // Random bit 0 clear gives Y velocity -458752 with sound 1609, and X velocity keeps its
        // full facing value.
        if (c.V0 == 0u)
        {
            c.V0 = 4294508544u;
            ram.WriteU32(c.S1 + 12u, c.V0);
            c.A0 = 1609u;
        }
        else
        {
            // Random bit 0 set gives Y velocity -229376 (-262144 with 32768 ORed in) and sound
            // 1610, and X velocity is divided by 4.
            c.V0 = 4294705152u;
            c.V1 = ram.ReadU32(c.S1 + 8u);
            c.V0 = c.V0 | 32768u;
            ram.WriteU32(c.S1 + 12u, c.V0);
            // Adding 3 before the arithmetic shift makes negative values round toward zero like a
            // division. For example, -5 becomes -2 then -1, where a plain shift would give -2.
            if ((int)c.V1 < 0)
            {
                c.V1 = c.V1 + 3u;
            }
            c.V0 = (uint)((int)c.V1 >> 2);
            ram.WriteU32(c.S1 + 8u, c.V0);
            c.A0 = 1610u;
        }
        c.RA = 2149383508u;
        PlaySfxPositional_lib(c, m);
        c.V0 = ram.ReadU16(c.S1 + 46u);
        // Byte 132 is cleared so JumpAnim can play its sound once during this jump.
        ram.WriteU8(c.S1 + 132u, (byte)0);
        c.V0 = c.V0 + 1u;
        ram.WriteU16(c.S1 + 46u, (ushort)c.V0);
    // Builds a probe point 16 units ahead in X, signed by X velocity with no offset when it is 0,
    // at the current Y. S2 and S0 keep the probe X and Y for the second probe.
    JumpMove:
        c.V0 = ram.ReadU32(c.S1 + 8u);
        c.S2 = (uint)(short)ram.ReadU16(c.S1 + 2u);
        if ((int)c.V0 > 0)
        {
            c.S2 = c.S2 + 16u;
        }
        c.A2 = c.SP + 32u;
        if ((int)c.V0 < 0)
        {
            c.S2 = c.S2 - 16u;
        }
        c.A0 = c.S2;
        c.A3 = 0u;
        // The probe routine address is read from the word at 2147745792-14404. It is called with
        // A0 = x, A1 = y, A2 = result buffer at SP+32 and A3 = 0. Bit 0 of the first result word
        // set zeroes X velocity.
        c.S3 = 2147745792u;
        c.S3 = c.S3 - 14404u;
        c.S0 = (uint)(short)ram.ReadU16(c.S1 + 6u);
        c.V0 = ram.ReadU32(c.S3);
        c.A1 = c.S0;
        c.RA = 2149383592u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ram.ReadU32(c.SP + 32u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u)
        {
            ram.WriteU32(c.S1 + 8u, 0u);
        }
        // Only while Y velocity is negative is a second probe made 16 units lower in Y. Bit 0 set
        // in its result zeroes Y velocity.
        c.V0 = ram.ReadU32(c.S1 + 12u);
        c.A0 = c.S2;
        if ((int)c.V0 < 0)
        {
            c.A1 = c.S0 - 16u;
            c.A2 = c.SP + 32u;
            c.V0 = ram.ReadU32(c.S3);
            c.A3 = 0u;
            c.RA = 2149383656u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ram.ReadU32(c.SP + 32u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                ram.WriteU32(c.S1 + 12u, 0u);
            }
        }
        // Bit 0 from UnkCollisionFunc3_lib (data at +11660) ends the jump through SetStep with
        // step 2. Otherwise JumpAnim picks the value at 86.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 11660u;
        c.RA = 2149383696u;
        UnkCollisionFunc3_lib(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u)
        {
            c.V0 = 2u;
            goto JumpAnim;
        }
        c.V0 = 2u;
    // Shared tail for FleaHop and FleaJump. It clears 46 so the next step starts from its
    // first-update case, then stores the step held in V0.
    SetStep:
        ram.WriteU16(c.S1 + 46u, (ushort)0);
        ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto Epilogue;
    // Picks halfword 86 from Y velocity: 7 below -4095, 8 from -4095 to 4096, and 9 from 4097 up.
    // For example, -8192 gives 7, 0 gives 8 and 8192 gives 8 then 9.
    JumpAnim:
        c.V0 = ram.ReadU32(c.S1 + 12u);
        if ((int)c.V0 < 0)
        {
            c.V0 = 7u;
            ram.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V0 = ram.ReadU32(c.S1 + 12u);
        }
        c.V0 = (int)c.V0 < -4095 ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = 8u;
        }
        else
        {
            c.V0 = 8u;
            // The first update in the middle band plays sound 1736 and sets byte 132, so the sound
            // is not repeated until FleaJump clears the byte again.
            c.V1 = ram.ReadU8(c.S1 + 132u);
            ram.WriteU16(c.S1 + 86u, (ushort)c.V0);
            if (c.V1 == 0u)
            {
                c.A0 = 1736u;
                c.RA = 2149383788u;
                PlaySfxPositional_lib(c, m);
                c.V0 = 1u;
                ram.WriteU8(c.S1 + 132u, (byte)c.V0);
            }
        }
        c.V0 = ram.ReadU32(c.S1 + 12u);
        c.V0 = (int)c.V0 < 4097 ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = 9u;
            goto Epilogue;
        }
        c.V0 = 9u;
        ram.WriteU16(c.S1 + 86u, (ushort)c.V0);
        goto Epilogue;
    // Plays sound 1738 and tries six times to allocate a child from the range starting at
    // 2148007936-10152 with end 6016 bytes later. A failed allocation skips that child but still
    // advances to the next table entry.
    FleaDeath:
        c.A0 = 1738u;
        c.RA = 2149383832u;
        PlaySfxPositional_lib(c, m);
        c.S3 = 0u;
        c.S4 = 2148007936u;
        c.S4 = c.S4 - 10152u;
        c.S2 = 0u;
        // S3 counts 0 to 5 and S2 steps by 8 through the velocity pairs at +11684 and +11688.
        // S3+10 gives the children the values 10 to 15 at offset 86.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S4;
            c.A1 = c.S4 + 6016u;
            c.RA = 2149383860u;
            AllocEntity_lib(c, m);
            c.S0 = c.V0;
            if (c.S0 != 0u)
            {
                // A found slot is cleared with DestroyEntity_lib before MakeEntityFromId_lib fills
                // it from the parent with id 74.
                c.A0 = c.S0;
                c.RA = 2149383880u;
                DestroyEntity_lib(c, m);
                c.A0 = 74u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149383896u;
                MakeEntityFromId_lib(c, m);
                // ORs the top two bits (3221225472) into the child's flag word at 52.
                c.V0 = ram.ReadU32(c.S0 + 52u);
                c.V1 = 3221225472u;
                c.V0 = c.V0 | c.V1;
                ram.WriteU32(c.S0 + 52u, c.V0);
                // The child copies the parent's facing. Its X velocity is the table value when
                // facing is nonzero and the negated value when facing is zero. Every child gets
                // step 9.
                c.V1 = ram.ReadU16(c.S1 + 20u);
                c.V0 = c.S3 + 10u;
                ram.WriteU16(c.S0 + 86u, (ushort)c.V0);
                ram.WriteU16(c.S0 + 20u, (ushort)c.V1);
                c.V0 = ram.ReadU16(c.S1 + 20u);
                c.At = 2149056512u;
                c.At = c.At + c.S2;
                if (c.V0 != 0u)
                {
                    c.V0 = ram.ReadU32(c.At + 11684u);
                }
                else
                {
                    c.V0 = ram.ReadU32(c.At + 11684u);
                    c.V0 = 0u - c.V0;
                }
                ram.WriteU32(c.S0 + 8u, c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.S2;
                c.V1 = ram.ReadU32(c.At + 11688u);
                c.V0 = 9u;
                ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
                ram.WriteU32(c.S0 + 12u, c.V1);
            }
            c.S3 = c.S3 + 1u;
            c.V0 = (int)c.S3 < 6 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.S2 = c.S2 + 8u;
        }
        // After the loop S0 holds only the sixth attempt's result. Bit 4 of byte 25 is therefore
        // set on the sixth child alone, and only if that allocation succeeded.
        c.S2 = c.S2 + 8u;
        if (c.S0 != 0u)
        {
            c.V0 = ram.ReadU8(c.S0 + 25u);
            c.V0 = c.V0 | 4u;
            ram.WriteU8(c.S0 + 25u, (byte)c.V0);
        }
        // One more allocation from the same range, made into an entity of id 2 from the parent
        // with its halfword 48 set to 1.
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149384068u;
        AllocEntity_lib(c, m);
        c.S0 = c.V0;
        c.V0 = 134217728u;
        if (c.S0 != 0u)
        {
            c.A0 = c.S0;
            c.RA = 2149384088u;
            DestroyEntity_lib(c, m);
            c.A0 = 2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149384104u;
            CreateEntityFromEntity_lib(c, m);
            c.V0 = 1u;
            ram.WriteU16(c.S0 + 48u, (ushort)c.V0);
            c.V0 = 134217728u;
        }
        // The flag word at 52 is replaced outright by 134217728, dropping every earlier bit
        // whether or not the extra entity was made.
        ram.WriteU32(c.S1 + 52u, c.V0);
        // Then 124 becomes 16, 62 becomes 32767 and 38 becomes 76. X velocity, byte 25 and the
        // step are zeroed, and word 40 gets the address 2149384192+772.
        c.V0 = 16u;
        ram.WriteU16(c.S1 + 124u, (ushort)c.V0);
        c.V0 = 32767u;
        ram.WriteU16(c.S1 + 62u, (ushort)c.V0);
        c.V0 = 76u;
        ram.WriteU16(c.S1 + 38u, (ushort)c.V0);
        c.V0 = 2149384192u;
        c.V0 = c.V0 + 772u;
        ram.WriteU32(c.S1 + 8u, 0u);
        ram.WriteU8(c.S1 + 25u, (byte)0);
        ram.WriteU16(c.S1 + 44u, (ushort)0);
        ram.WriteU32(c.S1 + 40u, c.V0);
        goto Epilogue;
    // After MoveEntity_lib, halfword 30 gains 256 (wrapping at 65536) and Y velocity gains 16384
    // on every update.
    DebrisMove:
        c.RA = 2149384180u;
        MoveEntity_lib(c, m);
        c.V0 = ram.ReadU16(c.S1 + 30u);
        c.V1 = ram.ReadU32(c.S1 + 12u);
        c.V0 = c.V0 + 256u;
        c.V1 = c.V1 + 16384u;
        ram.WriteU16(c.S1 + 30u, (ushort)c.V0);
        ram.WriteU32(c.S1 + 12u, c.V1);
        goto Epilogue;
    // Bit 128 of the halfword at 2148073472+29840 raises 86 by one, and bit 32 lowers it by one.
    // Each acts only on the update where its bit first appears, because 48 (for 128) and 46 (for
    // 32) stay at 1 while the bit is held and return to 0 when it clears.
    DebugStep:
        c.V0 = 2148073472u;
        c.V0 = ram.ReadU16(c.V0 + 29840u);
        c.V0 = c.V0 & 128u;
        if (c.V0 != 0u)
        {
            // While 48 is latched the block ends at once, so bit 32 is not examined on those
            // updates.
            c.V0 = ram.ReadU16(c.S1 + 48u);
            if (c.V0 != 0u) { goto Epilogue; }
            c.V0 = ram.ReadU16(c.S1 + 86u);
            c.V1 = ram.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 | 1u;
            ram.WriteU16(c.S1 + 86u, (ushort)c.V0);
            ram.WriteU16(c.S1 + 48u, (ushort)c.V1);
        }
        else
        {
            ram.WriteU16(c.S1 + 48u, (ushort)0);
        }
        c.V0 = 2148073472u;
        c.V0 = ram.ReadU16(c.V0 + 29840u);
        c.V0 = c.V0 & 32u;
        if (c.V0 != 0u)
        {
            c.V0 = ram.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u)
            {
                c.V0 = ram.ReadU16(c.S1 + 86u);
                c.V1 = ram.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 | 1u;
                ram.WriteU16(c.S1 + 86u, (ushort)c.V0);
                ram.WriteU16(c.S1 + 46u, (ushort)c.V1);
            }
        }
        else
        {
            ram.WriteU16(c.S1 + 46u, (ushort)0);
        }
    // Restores RA and S0 to S4 from the 96-byte frame made at entry and releases it.
    Epilogue:
        c.RA = ram.ReadU32(c.SP + 92u);
        c.S4 = ram.ReadU32(c.SP + 88u);
        c.S3 = ram.ReadU32(c.SP + 84u);
        c.S2 = ram.ReadU32(c.SP + 80u);
        c.S1 = ram.ReadU32(c.SP + 76u);
        c.S0 = ram.ReadU32(c.SP + 72u);
        c.SP = c.SP + 96u;
        return;
    // Initialises from the data at +2516 using the entity in S0 and sets 86 to 16. With bit 0 of
    // halfword 48 set, the entity gets facing 1, velocities 320 and 160, and step 2; otherwise it
    // gets step 1.
    OtherInit:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2516u;
        c.RA = 2149385164u;
        InitializeEntity_lib(c, m);
        c.V0 = ram.ReadU16(c.S0 + 48u);
        c.V1 = 16u;
        c.V0 = c.V0 & 1u;
        ram.WriteU16(c.S0 + 86u, (ushort)c.V1);
        if (c.V0 != 0u)
        {
            c.V0 = 1u;
            ram.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = 320u;
            ram.WriteU32(c.S0 + 8u, c.V0);
            c.V0 = 160u;
            ram.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = 2u;
        }
        else
        {
            c.V0 = 1u;
        }
        ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
        // A nonzero sign-extended halfword at 124 then overrides the step with 3 through
        // OtherProximity.
        c.V0 = (uint)(short)ram.ReadU16(c.S0 + 124u);
        goto OtherProximity;
    // After animating with +11788 and updating facing, step 3 is set only when the X distance is
    // below 96 and the Y distance below 64, both compared as signed values.
    OtherIdle:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 11788u;
        c.A1 = c.S0;
        c.RA = 2149385252u;
        AnimateEntity_lib(c, m);
        c.RA = 2149385260u;
        UpdateFacingDirection_lib(c, m);
        c.RA = 2149385268u;
        GetDistanceToPlayerX_lib(c, m);
        c.V0 = (int)c.V0 < 96 ? 1u : 0u;
        if (c.V0 == 0u) { goto ShortEpilogue; }
        c.RA = 2149385288u;
        GetDistanceToPlayerY_lib(c, m);
        c.V0 = (int)c.V0 < 64 ? 1u : 0u;
    // Shared by OtherInit and OtherIdle: V0 nonzero sets step 3, and zero leaves the step as it
    // is.
    OtherProximity:
        if (c.V0 == 0u)
        {
            c.V0 = 3u;
            goto ShortEpilogue;
        }
        c.V0 = 3u;
        ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto ShortEpilogue;
    // Clears halfword 36 before MoveEntity_lib, with no step change.
    OtherMove:
        ram.WriteU16(c.S0 + 36u, (ushort)0);
        c.RA = 2149385316u;
        MoveEntity_lib(c, m);
        goto ShortEpilogue;
    // Chooses an attack index from 0 to 4 that selects one entry in each of two velocity tables. A
    // nonzero halfword 68 below 4 always picks index 2.
    OtherAttackSelect:
        c.RA = 2149385332u;
        UpdateFacingDirection_lib(c, m);
        c.V0 = ram.ReadU16(c.S0 + 68u);
        if (c.V0 == 0u)
        {
            c.V0 = c.V0 < 4u ? 1u : 0u;
            goto PickRandom;
        }
        c.V0 = c.V0 < 4u ? 1u : 0u;
        if (c.V0 == 0u) { goto PickRandom; }
    PickTwo:
        Interrupts.Poll(c, m);
        c.A0 = 2u;
        goto ApplyAttack;
    // Takes r = Random & 7 and d = X distance compared unsigned, so a negative d counts as huge
    // and gives index 4. For d < 80, r 0-1 gives 3, r 2 gives 2, r 3 gives 1 and r 4-7 gives 0.
    // For d >= 128 the index is 4. Otherwise r 0 gives 3, r 1 gives 2, r 2 gives 0, and r 3-7
    // gives the facing-match result below.
    PickRandom:
        c.RA = 2149385372u;
        Random_lib(c, m);
        c.S1 = c.V0 & 7u;
        c.RA = 2149385380u;
        GetDistanceToPlayerX_lib(c, m);
        c.A1 = c.V0;
        c.V0 = c.A1 < 80u ? 1u : 0u;
        c.V1 = c.S1 & 255u;
        if (c.V0 != 0u)
        {
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 3 ? 1u : 0u;
                goto PickTwo;
            }
            c.V0 = (int)c.V1 < 3 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 3u;
                c.A0 = c.V1 == c.V0 ? 1u : 0u;
                goto ApplyAttack;
            }
            c.V0 = 3u;
            c.A0 = (int)c.V1 < 0 ? 0u : 3u;
            goto ApplyAttack;
        }
        c.V0 = c.A1 < 128u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = 1u;
            c.A0 = 4u;
            goto ApplyAttack;
        }
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            goto PickTwo;
        }
        c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.A0 = 3u;
            if (c.V1 == 0u) { goto ApplyAttack; }
        }
        else
        {
            c.V0 = 2u;
            c.A0 = 0u;
            if (c.V1 == c.V0) { goto ApplyAttack; }
        }
        // Index 1 when the facing at 20 equals the halfword at 2147942400+13292, otherwise 0.
        c.V0 = ram.ReadU16(c.S0 + 20u);
        c.V1 = 2147942400u;
        c.V1 = ram.ReadU16(c.V1 + 13292u);
        c.V0 = c.V0 ^ c.V1;
        c.V0 = c.V0 < 1u ? 1u : 0u;
        c.A0 = c.V0;
    // X velocity is the word at +11748 + index*4, negated when facing is nonzero. Y velocity is
    // the word at +11768 + index*4. For example, index 4 reads the fifth word of each table.
    ApplyAttack:
        c.V0 = c.A0 << 2;
        c.V1 = ram.ReadU16(c.S0 + 20u);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.A1 = ram.ReadU32(c.At + 11748u);
        c.V0 = 0u - c.A1;
        if (c.V1 != 0u)
        {
            ram.WriteU32(c.S0 + 8u, c.V0);
        }
        else
        {
            ram.WriteU32(c.S0 + 8u, c.A1);
        }
        c.V1 = c.A0 & 255u;
        c.V0 = c.V1 << 2;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = ram.ReadU32(c.At + 11768u);
        ram.WriteU32(c.S0 + 12u, c.V0);
        // Index 1 plays sound 1728, indices 0 and 2 play 1729, and 3 and 4 play nothing. Every
        // path then advances the step by one.
        c.V0 = 1u;
        c.A0 = 1728u;
        if (c.V1 != c.V0)
        {
            c.A0 = 1729u;
            if (c.V1 != 0u)
            {
                c.V0 = 2u;
                if (c.V1 != c.V0) { goto AdvanceStep; }
            }
        }
        c.RA = 2149385648u;
        PlaySfxPositional_lib(c, m);
    AdvanceStep:
        c.V0 = ram.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 + 1u;
        ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto ShortEpilogue;
    // Adding 16383 and testing below 32767 unsigned checks that Y velocity lies in -16383..16383,
    // giving 19 at 86. Values of 16384 and up give 18, and -16384 and below give 20. For example,
    // 16383 becomes 32766 and passes, while 16384 becomes 32767 and fails.
    OtherAirborne:
        c.V1 = ram.ReadU32(c.S0 + 12u);
        c.V0 = c.V1 + 16383u;
        c.V0 = c.V0 < 32767u ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.A0 = 19u;
        }
        else if ((int)c.V1 >= 0)
        {
            c.A0 = 18u;
        }
        else
        {
            c.A0 = 20u;
        }
        ram.WriteU16(c.S0 + 86u, (ushort)c.A0);
        // Bit 0 from UnkCollisionFunc3_lib (data at +11800) sets step 3. The field collision
        // checks that follow run in both cases.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 11800u;
        c.RA = 2149385732u;
        UnkCollisionFunc3_lib(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u)
        {
            c.V0 = 3u;
            ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
        }
        else
        {
            c.V0 = 3u;
        }
        // Runs CheckFieldCollisionY_lib with the data at +11816 and A1 = 3, then
        // CheckFieldCollision_lib with the data at +11828 and A1 = 2.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 11816u;
        c.A1 = 3u;
        c.RA = 2149385764u;
        CheckFieldCollisionY_lib(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 11828u;
        c.A1 = 2u;
        c.RA = 2149385780u;
        CheckFieldCollision_lib(c, m);
    ShortEpilogue:
        c.RA = ram.ReadU32(c.SP + 32u);
        c.S1 = ram.ReadU32(c.SP + 28u);
        c.S0 = ram.ReadU32(c.SP + 24u);
        c.SP = c.SP + 40u;
        return;
    // Initialises from +2528 and sets 36 to 120. It allocates from the range starting at
    // 2147942400+25304 with end 24064 bytes later. A found slot becomes id 78, and this entity's
    // address is stored in the child's word at 156.
    ThirdInit:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2528u;
        c.RA = 2149385972u;
        InitializeEntity_lib(c, m);
        c.V0 = 120u;
        ram.WriteU16(c.S1 + 36u, (ushort)c.V0);
        c.A0 = 2147942400u;
        c.A0 = c.A0 + 25304u;
        c.A1 = c.A0 + 24064u;
        c.RA = 2149385996u;
        AllocEntity_lib(c, m);
        c.S0 = c.V0;
        c.A0 = 78u;
        if (c.S0 != 0u)
        {
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149386020u;
            CreateEntityFromEntity_lib(c, m);
            ram.WriteU32(c.S0 + 156u, c.S1);
        }
        // Clears 60, halfword 132 and byte 129, and ORs 8192 into the flag word. Facing is set
        // from the routine at 2149329316 as in FleaIdle, and word 96 is zeroed.
        c.V0 = ram.ReadU32(c.S1 + 52u);
        ram.WriteU16(c.S1 + 60u, (ushort)0);
        ram.WriteU16(c.S1 + 132u, (ushort)0);
        ram.WriteU8(c.S1 + 129u, (byte)0);
        c.V0 = c.V0 | 8192u;
        ram.WriteU32(c.S1 + 52u, c.V0);
        c.RA = 2149386052u;
        Dispatcher.Call(c, m, 2149329316u);
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 ^ 1u;
        ram.WriteU16(c.S1 + 20u, (ushort)c.V0);
        ram.WriteU32(c.S1 + 96u, 0u);
        // Most Third blocks finish by calling func_801D1274 and returning, rather than using
        // Epilogue.
        func_801D1274(c, m);
        return;
    // Until UnkCollisionFunc3_lib (data at +11888) reports bit 0, only func_801D1274 runs. On
    // landing the step advances and the routine whose address is at 2147745792-14408 is called
    // with A0 = 4 and A1 = 1. Its sign-extended 16-bit result is an index, and -1 hands off to
    // func_801D11F4.
    ThirdFall:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 11888u;
        c.RA = 2149386088u;
        UnkCollisionFunc3_lib(c, m);
        c.V0 = c.V0 & 1u;
        c.A0 = 4u;
        if (c.V0 == 0u)
        {
            func_801D1274(c, m);
            return;
        }
        c.V0 = ram.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32(c.V0 - 14408u);
        c.A1 = 1u;
        c.RA = 2149386136u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            func_801D11F4(c, m);
            return;
        }
        // The record address is 2148007936+28652 + index*52, built from shifts and adds. For index
        // 3: 3*2+3 = 9, times 4 = 36, plus 3 = 39, times 4 = 156.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A2 = c.V0 + c.V1;
        c.V0 = ram.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        // The index is kept at 100 and the record address at 124 for the later Third steps. Flag
        // 8388608 is set here and cleared by the blocks that pass the index back.
        ram.WriteU32(c.S1 + 100u, c.A0);
        ram.WriteU32(c.S1 + 124u, c.A2);
        c.V0 = c.V0 | c.V1;
        ram.WriteU32(c.S1 + 52u, c.V0);
        // Fills the 52-byte record. Halfword 26 gets 20 and halfword 14 gets 631. The byte triples
        // at 4 and 16 get 128, the triples at 28 and 40 get 66, and single bytes at 12, 13, 24,
        // 25, 36, 37, 48 and 49 get 128, 160 or 168.
        c.V0 = 20u;
        ram.WriteU16(c.A2 + 26u, (ushort)c.V0);
        c.V0 = 631u;
        ram.WriteU16(c.A2 + 14u, (ushort)c.V0);
        c.V0 = 128u;
        c.V1 = 160u;
        ram.WriteU8(c.A2 + 24u, (byte)c.V1);
        ram.WriteU8(c.A2 + 48u, (byte)c.V1);
        c.V1 = 168u;
        ram.WriteU8(c.A2 + 12u, (byte)c.V0);
        ram.WriteU8(c.A2 + 36u, (byte)c.V0);
        ram.WriteU8(c.A2 + 13u, (byte)c.V0);
        ram.WriteU8(c.A2 + 25u, (byte)c.V0);
        ram.WriteU8(c.A2 + 6u, (byte)c.V0);
        ram.WriteU8(c.A2 + 5u, (byte)c.V0);
        ram.WriteU8(c.A2 + 4u, (byte)c.V0);
        ram.WriteU8(c.A2 + 18u, (byte)c.V0);
        ram.WriteU8(c.A2 + 17u, (byte)c.V0);
        ram.WriteU8(c.A2 + 16u, (byte)c.V0);
        c.V0 = 66u;
        ram.WriteU8(c.A2 + 37u, (byte)c.V1);
        ram.WriteU8(c.A2 + 49u, (byte)c.V1);
        ram.WriteU8(c.A2 + 30u, (byte)c.V0);
        ram.WriteU8(c.A2 + 29u, (byte)c.V0);
        ram.WriteU8(c.A2 + 28u, (byte)c.V0);
        ram.WriteU8(c.A2 + 42u, (byte)c.V0);
        ram.WriteU8(c.A2 + 41u, (byte)c.V0);
        ram.WriteU8(c.A2 + 40u, (byte)c.V0);
        // Halfword 38 gets the entity's 36 plus 2, for example 122 while 36 still holds
        // ThirdInit's 120. Bits 2 and 4 (mask 6) are set in halfword 50.
        c.V0 = ram.ReadU16(c.S1 + 36u);
        c.V1 = ram.ReadU16(c.A2 + 50u);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 | 6u;
        ram.WriteU16(c.A2 + 38u, (ushort)c.V0);
        ram.WriteU16(c.A2 + 50u, (ushort)c.V1);
        // All four x halfwords (8, 20, 32, 44) start at the entity x + 1. The y halfwords at 10
        // and 22 start at entity y + 20, and those at 34 and 46 at entity y + 22, so the pairs
        // begin with zero width and a height of 2.
        c.V0 = ram.ReadU16(c.S1 + 2u);
        c.V0 = c.V0 + 1u;
        ram.WriteU16(c.A2 + 8u, (ushort)c.V0);
        ram.WriteU16(c.A2 + 44u, (ushort)c.V0);
        ram.WriteU16(c.A2 + 32u, (ushort)c.V0);
        ram.WriteU16(c.A2 + 20u, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 6u);
        c.V0 = c.V0 + 20u;
        ram.WriteU16(c.A2 + 10u, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 6u);
        c.V0 = c.V0 + 22u;
        ram.WriteU16(c.A2 + 34u, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.A2 + 10u);
        c.V1 = ram.ReadU16(c.A2 + 34u);
        ram.WriteU16(c.A2 + 22u, (ushort)c.V0);
        ram.WriteU16(c.A2 + 46u, (ushort)c.V1);
        func_801D1274(c, m);
        return;
    // Skips any update where bit 0 of the word at 2147745792-13928 is set. Byte 128 counts the
    // updates that do run and selects the stage.
    ThirdGrowPrim:
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u)
        {
            c.V0 = 16u;
            func_801D1274(c, m);
            return;
        }
        c.V0 = 16u;
        // At count 16 the x at 8 jumps by 8 (down when facing is nonzero, up otherwise), and the
        // same update also runs the y stage below.
        c.V1 = ram.ReadU8(c.S1 + 128u);
        c.A2 = ram.ReadU32(c.S1 + 124u);
        if (c.V1 == c.V0)
        {
            c.V0 = ram.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = ram.ReadU16(c.A2 + 8u);
                c.V0 = c.V0 - 8u;
            }
            else
            {
                c.V0 = ram.ReadU16(c.A2 + 8u);
                c.V0 = c.V0 + 8u;
            }
            ram.WriteU16(c.A2 + 8u, (ushort)c.V0);
        }
        // Counts 0 to 15 move x8 and x20 one unit in opposite directions, mirrored by facing, and
        // copy them into x32 and x44.
        c.V0 = ram.ReadU8(c.S1 + 128u);
        c.V0 = c.V0 < 16u ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = ram.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = ram.ReadU16(c.A2 + 8u);
                c.V1 = ram.ReadU16(c.A2 + 20u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 - 1u;
            }
            else
            {
                c.V0 = ram.ReadU16(c.A2 + 8u);
                c.V1 = ram.ReadU16(c.A2 + 20u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 + 1u;
            }
            ram.WriteU16(c.A2 + 8u, (ushort)c.V0);
            ram.WriteU16(c.A2 + 20u, (ushort)c.V1);
            c.V0 = ram.ReadU16(c.A2 + 8u);
            c.V1 = ram.ReadU16(c.A2 + 20u);
            ram.WriteU16(c.A2 + 32u, (ushort)c.V0);
            ram.WriteU16(c.A2 + 44u, (ushort)c.V1);
        }
        else
        {
            // From 16 the y at 22 drops by one per update and from 32 the y at 10 also drops. From
            // 54 the y at 22 holds still (-1 then +1) while the y at 10 drops by two.
            c.V0 = ram.ReadU16(c.A2 + 22u);
            c.V0 = c.V0 - 1u;
            ram.WriteU16(c.A2 + 22u, (ushort)c.V0);
            c.V0 = ram.ReadU8(c.S1 + 128u);
            c.V0 = c.V0 < 32u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = ram.ReadU16(c.A2 + 10u);
                c.V0 = c.V0 - 1u;
                ram.WriteU16(c.A2 + 10u, (ushort)c.V0);
            }
            c.V0 = ram.ReadU8(c.S1 + 128u);
            c.V0 = c.V0 < 54u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = ram.ReadU16(c.A2 + 22u);
                c.V1 = ram.ReadU16(c.A2 + 10u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 - 1u;
                ram.WriteU16(c.A2 + 22u, (ushort)c.V0);
                ram.WriteU16(c.A2 + 10u, (ushort)c.V1);
            }
        }
        // From count 61, x8 moves one more unit per update: +1 when facing is nonzero, -1
        // otherwise.
        c.V0 = ram.ReadU8(c.S1 + 128u);
        c.V0 = c.V0 < 61u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = ram.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = ram.ReadU16(c.A2 + 8u);
                c.V0 = c.V0 + 1u;
            }
            else
            {
                c.V0 = ram.ReadU16(c.A2 + 8u);
                c.V0 = c.V0 - 1u;
            }
            ram.WriteU16(c.A2 + 8u, (ushort)c.V0);
        }
        // After the increment, the byte triples at 28 and 40 are set to count*2+4. For example,
        // count 30 gives 64 and count 62 gives 128, which still fits in a byte.
        c.V0 = ram.ReadU8(c.S1 + 128u);
        c.V0 = c.V0 + 1u;
        ram.WriteU8(c.S1 + 128u, (byte)c.V0);
        c.V0 = ram.ReadU8(c.S1 + 128u);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + 4u;
        ram.WriteU8(c.A2 + 30u, (byte)c.V0);
        ram.WriteU8(c.A2 + 29u, (byte)c.V0);
        ram.WriteU8(c.A2 + 28u, (byte)c.V0);
        c.V0 = ram.ReadU8(c.S1 + 128u);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + 4u;
        ram.WriteU8(c.A2 + 42u, (byte)c.V0);
        ram.WriteU8(c.A2 + 41u, (byte)c.V0);
        ram.WriteU8(c.A2 + 40u, (byte)c.V0);
        // When the count reaches 62 it is reset to 0 and the step advances through IncrementStep,
        // with V0 holding the current step.
        c.V0 = ram.ReadU8(c.S1 + 128u);
        c.V0 = c.V0 < 62u ? 1u : 0u;
        if (c.V0 != 0u)
        {
            func_801D1274(c, m);
            return;
        }
        c.V0 = ram.ReadU16(c.S1 + 44u);
        ram.WriteU8(c.S1 + 128u, (byte)0);
        goto IncrementStep;
    // Multiplies the word at 2147745792-13928 by the combined constant 2863311531 and keeps HI >>
    // 2, which is the value divided by 6, rounded down. Times 6 that equals the value only for
    // multiples of 6. For example, 12 passes, while 13 gives 12 and returns.
    ThirdShake:
        c.V0 = 2863267840u;
        c.A0 = 2147745792u;
        c.A0 = ram.ReadU32(c.A0 - 13928u);
        c.V0 = c.V0 | 43691u;
        {
            ulong product = (ulong)c.A0 * c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
        }
        c.V1 = c.HI;
        c.V1 = c.V1 >> 2;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1;
        if (c.A0 != c.V0)
        {
            c.V0 = 6u;
            func_801D1274(c, m);
            return;
        }
        // Sets 46 to 6 and nudges x8 by one: +1 when facing is nonzero, -1 otherwise.
        c.V0 = 6u;
        c.A2 = ram.ReadU32(c.S1 + 124u);
        c.V1 = ram.ReadU16(c.S1 + 20u);
        ram.WriteU16(c.S1 + 46u, (ushort)c.V0);
        if (c.V1 != 0u)
        {
            c.V0 = ram.ReadU16(c.A2 + 8u);
            c.V0 = c.V0 + 1u;
        }
        else
        {
            c.V0 = ram.ReadU16(c.A2 + 8u);
            c.V0 = c.V0 - 1u;
        }
        ram.WriteU16(c.A2 + 8u, (ushort)c.V0);
        // Byte 128 is post-incremented. While its old value is below 4 nothing more happens, so
        // the fifth passing update, with old value 4, continues.
        c.V0 = ram.ReadU8(c.S1 + 128u);
        c.V1 = c.V0 + 1u;
        c.V0 = c.V0 < 4u ? 1u : 0u;
        ram.WriteU8(c.S1 + 128u, (byte)c.V1);
        if (c.V0 != 0u)
        {
            func_801D1274(c, m);
            return;
        }
        // Recovers the index from the record address. The offset from the base is multiplied by
        // 3303820997 (the combined constant, the inverse of 13 mod 2^32) and shifted right by 2.
        // For example, offset 260 gives 20 and then 5. The index goes to the routine whose address
        // is at 2147745792-14412.
        c.V1 = 3303800832u;
        c.V1 = c.V1 | 20165u;
        c.A2 = ram.ReadU32(c.S1 + 124u);
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.V0 = c.A2 - c.V0;
        {
            long product = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
        }
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32(c.V0 - 14412u);
        c.A0 = c.LO;
        c.A0 = (uint)((int)c.A0 >> 2);
        c.RA = 2149387040u;
        Dispatcher.Call(c, m, c.V0);
        // The mask 4286578687 clears only bit 8388608, which undoes the flag set when the record
        // was attached.
        c.A0 = 4286513152u;
        c.A0 = c.A0 | 65535u;
        c.V0 = ram.ReadU32(c.S1 + 52u);
        c.V1 = ram.ReadU16(c.S1 + 20u);
        c.V0 = c.V0 & c.A0;
        ram.WriteU32(c.S1 + 52u, c.V0);
        // X velocity becomes +16384 when facing is nonzero and -16384 otherwise. Then 86 is set to
        // 1, the counter cleared and the step set to 6.
        if (c.V1 != 0u)
        {
            c.V0 = 16384u;
        }
        else
        {
            c.V0 = 4294950912u;
        }
        ram.WriteU32(c.S1 + 8u, c.V0);
        c.V0 = 1u;
        ram.WriteU16(c.S1 + 86u, (ushort)c.V0);
        c.V0 = 6u;
        ram.WriteU8(c.S1 + 128u, (byte)0);
        ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
        func_801D1274(c, m);
        return;
    // Uses the same gate and the same width and height stages as ThirdGrowPrim up to the count*2+4
    // byte triples. It does not have the count-16 jump or the count-61 nudge.
    ThirdShrinkPrim:
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u)
        {
            func_801D1274(c, m);
            return;
        }
        c.V0 = ram.ReadU8(c.S1 + 128u);
        c.A2 = ram.ReadU32(c.S1 + 124u);
        c.V0 = c.V0 < 16u ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = ram.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = ram.ReadU16(c.A2 + 8u);
                c.V1 = ram.ReadU16(c.A2 + 20u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 - 1u;
            }
            else
            {
                c.V0 = ram.ReadU16(c.A2 + 8u);
                c.V1 = ram.ReadU16(c.A2 + 20u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 + 1u;
            }
            ram.WriteU16(c.A2 + 8u, (ushort)c.V0);
            ram.WriteU16(c.A2 + 20u, (ushort)c.V1);
            c.V0 = ram.ReadU16(c.A2 + 8u);
            c.V1 = ram.ReadU16(c.A2 + 20u);
            ram.WriteU16(c.A2 + 32u, (ushort)c.V0);
            ram.WriteU16(c.A2 + 44u, (ushort)c.V1);
        }
        else
        {
            c.V0 = ram.ReadU16(c.A2 + 22u);
            c.V0 = c.V0 - 1u;
            ram.WriteU16(c.A2 + 22u, (ushort)c.V0);
            c.V0 = ram.ReadU8(c.S1 + 128u);
            c.V0 = c.V0 < 32u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = ram.ReadU16(c.A2 + 10u);
                c.V0 = c.V0 - 1u;
                ram.WriteU16(c.A2 + 10u, (ushort)c.V0);
            }
            c.V0 = ram.ReadU8(c.S1 + 128u);
            c.V0 = c.V0 < 54u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = ram.ReadU16(c.A2 + 22u);
                c.V1 = ram.ReadU16(c.A2 + 10u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 - 1u;
                ram.WriteU16(c.A2 + 22u, (ushort)c.V0);
                ram.WriteU16(c.A2 + 10u, (ushort)c.V1);
            }
        }
        c.V0 = ram.ReadU8(c.S1 + 128u);
        c.V0 = c.V0 + 1u;
        ram.WriteU8(c.S1 + 128u, (byte)c.V0);
        c.V0 = ram.ReadU8(c.S1 + 128u);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + 4u;
        ram.WriteU8(c.A2 + 30u, (byte)c.V0);
        ram.WriteU8(c.A2 + 29u, (byte)c.V0);
        ram.WriteU8(c.A2 + 28u, (byte)c.V0);
        c.V0 = ram.ReadU8(c.S1 + 128u);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + 4u;
        ram.WriteU8(c.A2 + 42u, (byte)c.V0);
        ram.WriteU8(c.A2 + 41u, (byte)c.V0);
        ram.WriteU8(c.A2 + 40u, (byte)c.V0);
        // At count 62 it passes the recovered index to the routine at 2147745792-14412, clears
        // flag 8388608 and finishes through VelocityLeft or VelocitySet.
        c.V0 = ram.ReadU8(c.S1 + 128u);
        c.V0 = c.V0 < 62u ? 1u : 0u;
        c.V1 = 3303800832u;
        if (c.V0 != 0u)
        {
            func_801D1274(c, m);
            return;
        }
        c.V1 = c.V1 | 20165u;
        c.A2 = ram.ReadU32(c.S1 + 124u);
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.V0 = c.A2 - c.V0;
        {
            long product = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
        }
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32(c.V0 - 14412u);
        c.A0 = c.LO;
        c.A0 = (uint)((int)c.A0 >> 2);
        c.RA = 2149387464u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 4286513152u;
        c.A0 = c.A0 | 65535u;
        c.V0 = ram.ReadU32(c.S1 + 52u);
        c.V1 = ram.ReadU16(c.S1 + 20u);
        c.V0 = c.V0 & c.A0;
        ram.WriteU32(c.S1 + 52u, c.V0);
        if (c.V1 == 0u) { goto VelocityLeft; }
        c.V0 = 16384u;
        goto VelocitySet;
    // Below count 62, x8 and x20 move one unit apart per update (x8 +1 and x20 -1 when facing is
    // nonzero, mirrored otherwise). From 62 both y at 10 and y at 22 drop by one and the x
    // movement reverses. x32 and x44 copy x8 and x20 every update.
    ThirdStretchPrim:
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u)
        {
            func_801D1274(c, m);
            return;
        }
        c.V0 = ram.ReadU8(c.S1 + 128u);
        c.A2 = ram.ReadU32(c.S1 + 124u);
        c.V0 = c.V0 < 62u ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = ram.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u) { goto StretchForward; }
            c.V0 = ram.ReadU16(c.A2 + 8u);
            c.V1 = ram.ReadU16(c.A2 + 20u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V1 + 1u;
            goto StretchWrite;
        }
        c.V0 = ram.ReadU16(c.A2 + 22u);
        c.V1 = ram.ReadU16(c.A2 + 10u);
        c.V0 = c.V0 - 1u;
        c.V1 = c.V1 - 1u;
        ram.WriteU16(c.A2 + 22u, (ushort)c.V0);
        ram.WriteU16(c.A2 + 10u, (ushort)c.V1);
        c.V0 = ram.ReadU16(c.S1 + 20u);
        if (c.V0 != 0u)
        {
            c.V0 = ram.ReadU16(c.A2 + 8u);
            c.V1 = ram.ReadU16(c.A2 + 20u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V1 + 1u;
            goto StretchWrite;
        }
    StretchForward:
        c.V0 = ram.ReadU16(c.A2 + 8u);
        c.V1 = ram.ReadU16(c.A2 + 20u);
        c.V0 = c.V0 + 1u;
        c.V1 = c.V1 - 1u;
    StretchWrite:
        ram.WriteU16(c.A2 + 8u, (ushort)c.V0);
        ram.WriteU16(c.A2 + 20u, (ushort)c.V1);
        c.V0 = ram.ReadU16(c.A2 + 8u);
        c.V1 = ram.ReadU16(c.A2 + 20u);
        ram.WriteU16(c.A2 + 32u, (ushort)c.V0);
        ram.WriteU16(c.A2 + 44u, (ushort)c.V1);
        // At count 107 it ends with the same index release, flag clear and velocity setup as
        // ThirdShrinkPrim.
        c.V0 = ram.ReadU8(c.S1 + 128u);
        c.V0 = c.V0 + 1u;
        ram.WriteU8(c.S1 + 128u, (byte)c.V0);
        c.V0 = ram.ReadU8(c.S1 + 128u);
        c.V0 = c.V0 < 107u ? 1u : 0u;
        c.V1 = 3303800832u;
        if (c.V0 != 0u)
        {
            func_801D1274(c, m);
            return;
        }
        c.V1 = c.V1 | 20165u;
        c.A2 = ram.ReadU32(c.S1 + 124u);
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.V0 = c.A2 - c.V0;
        {
            long product = (long)(int)c.V0 * (int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
        }
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32(c.V0 - 14412u);
        c.A0 = c.LO;
        c.A0 = (uint)((int)c.A0 >> 2);
        c.RA = 2149387760u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 4286513152u;
        c.A0 = c.A0 | 65535u;
        c.V0 = ram.ReadU32(c.S1 + 52u);
        c.V1 = ram.ReadU16(c.S1 + 20u);
        c.V0 = c.V0 & c.A0;
        ram.WriteU32(c.S1 + 52u, c.V0);
        if (c.V1 != 0u)
        {
            c.V0 = 16384u;
            goto VelocitySet;
        }
    // Shared tail. VelocityLeft writes -16384, while VelocitySet writes whatever the caller left
    // in V0 (16384). Both then set 86 to 1 and the step to 6.
    VelocityLeft:
        c.V0 = 4294950912u;
    VelocitySet:
        ram.WriteU32(c.S1 + 8u, c.V0);
        c.V0 = 1u;
        ram.WriteU16(c.S1 + 86u, (ushort)c.V0);
        c.V0 = 6u;
        ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
        func_801D1274(c, m);
        return;
    // Animates with +11836, runs UnkCollisionFunc2_lib with +11904 and sets 60 to 3. An X distance
    // below 64 gives step 7 with 80 and 82 cleared. Any of bits 32, 64 or 128 in the collision
    // result then gives step 8, which wins when both apply.
    ThirdWalk:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 11836u;
        c.A1 = c.S1;
        c.RA = 2149387840u;
        AnimateEntity_lib(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 11904u;
        c.RA = 2149387856u;
        UnkCollisionFunc2_lib(c, m);
        c.V1 = 3u;
        ram.WriteU16(c.S1 + 60u, (ushort)c.V1);
        c.S0 = c.V0;
        c.RA = 2149387872u;
        GetDistanceToPlayerX_lib(c, m);
        c.V0 = (int)c.V0 < 64 ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = 7u;
            ram.WriteU16(c.S1 + 80u, (ushort)0);
            ram.WriteU16(c.S1 + 82u, (ushort)0);
            ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
        }
        else
        {
            c.V0 = 7u;
        }
        c.V0 = c.S0 & 224u;
        if (c.V0 != 0u)
        {
            c.V0 = 8u;
            ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
        }
        else
        {
            c.V0 = 8u;
        }
        func_801D1274(c, m);
        return;
    // When AnimateEntity_lib (data at +11852) returns 0, byte 129 is set, 80 and 82 are cleared
    // and the step goes to 6. Sound 1932 plays whenever the 32-bit word at 80 equals 3, checked
    // after that possible clear.
    ThirdAttack:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 11852u;
        c.A1 = c.S1;
        c.RA = 2149387932u;
        AnimateEntity_lib(c, m);
        if (c.V0 == 0u)
        {
            c.V0 = 1u;
            ram.WriteU8(c.S1 + 129u, (byte)c.V0);
            c.V0 = 6u;
            ram.WriteU16(c.S1 + 80u, (ushort)0);
            ram.WriteU16(c.S1 + 82u, (ushort)0);
            ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
        }
        else
        {
            c.V0 = 1u;
        }
        c.V1 = ram.ReadU32(c.S1 + 80u);
        c.V0 = 3u;
        if (c.V1 != c.V0)
        {
            func_801D1274(c, m);
            return;
        }
        c.A0 = 1932u;
        c.RA = 2149387984u;
        PlaySfxPositional_lib(c, m);
        func_801D1274(c, m);
        return;
    // Attaches a new record as ThirdFall does: A0 = 4 and A1 = 1, a -1 result goes to
    // func_801D11F4, and the index is stored at 100 with flag 8388608. Here every byte triple is
    // set to 128.
    ThirdPrimReset:
        c.A0 = 4u;
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32(c.V0 - 14408u);
        c.A1 = 1u;
        c.RA = 2149388016u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            func_801D11F4(c, m);
            return;
        }
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A2 = c.V0 + c.V1;
        c.V0 = ram.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        ram.WriteU32(c.S1 + 100u, c.A0);
        ram.WriteU32(c.S1 + 124u, c.A2);
        c.V0 = c.V0 | c.V1;
        ram.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = 20u;
        ram.WriteU16(c.A2 + 26u, (ushort)c.V0);
        c.V0 = 631u;
        ram.WriteU16(c.A2 + 14u, (ushort)c.V0);
        c.V0 = 128u;
        c.V1 = 160u;
        ram.WriteU8(c.A2 + 24u, (byte)c.V1);
        ram.WriteU8(c.A2 + 48u, (byte)c.V1);
        c.V1 = 168u;
        ram.WriteU8(c.A2 + 12u, (byte)c.V0);
        ram.WriteU8(c.A2 + 36u, (byte)c.V0);
        ram.WriteU8(c.A2 + 13u, (byte)c.V0);
        ram.WriteU8(c.A2 + 25u, (byte)c.V0);
        ram.WriteU8(c.A2 + 37u, (byte)c.V1);
        ram.WriteU8(c.A2 + 49u, (byte)c.V1);
        ram.WriteU8(c.A2 + 6u, (byte)c.V0);
        ram.WriteU8(c.A2 + 5u, (byte)c.V0);
        ram.WriteU8(c.A2 + 4u, (byte)c.V0);
        ram.WriteU8(c.A2 + 18u, (byte)c.V0);
        ram.WriteU8(c.A2 + 17u, (byte)c.V0);
        ram.WriteU8(c.A2 + 16u, (byte)c.V0);
        ram.WriteU8(c.A2 + 30u, (byte)c.V0);
        ram.WriteU8(c.A2 + 29u, (byte)c.V0);
        ram.WriteU8(c.A2 + 28u, (byte)c.V0);
        ram.WriteU8(c.A2 + 42u, (byte)c.V0);
        ram.WriteU8(c.A2 + 41u, (byte)c.V0);
        ram.WriteU8(c.A2 + 40u, (byte)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 36u);
        c.V1 = ram.ReadU16(c.A2 + 50u);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 | 6u;
        ram.WriteU16(c.A2 + 38u, (ushort)c.V0);
        ram.WriteU16(c.A2 + 50u, (ushort)c.V1);
        // Facing nonzero puts x8 and x32 at x + 17 and x20 and x44 at x - 15, and facing zero
        // swaps them. The y values span y - 19 (at 10 and 22) to y + 21 (at 34 and 46), a 32-by-40
        // box.
        c.V0 = ram.ReadU16(c.S1 + 20u);
        if (c.V0 != 0u)
        {
            c.V0 = ram.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 + 17u;
            ram.WriteU16(c.A2 + 8u, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 - 15u;
        }
        else
        {
            c.V0 = ram.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 - 15u;
            ram.WriteU16(c.A2 + 8u, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 + 17u;
        }
        ram.WriteU16(c.A2 + 20u, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.A2 + 8u);
        c.V1 = ram.ReadU16(c.A2 + 20u);
        ram.WriteU16(c.A2 + 32u, (ushort)c.V0);
        ram.WriteU16(c.A2 + 44u, (ushort)c.V1);
        c.V0 = ram.ReadU16(c.S1 + 6u);
        c.V0 = c.V0 - 19u;
        ram.WriteU16(c.A2 + 10u, (ushort)c.V0);
        ram.WriteU16(c.A2 + 22u, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S1 + 6u);
        c.V0 = c.V0 + 21u;
        ram.WriteU16(c.A2 + 34u, (ushort)c.V0);
        ram.WriteU16(c.A2 + 46u, (ushort)c.V0);
        // Clears 86, the counter at 128, and halfwords 46 and 60, plays sound 1650, then advances
        // the step through IncrementStep.
        c.A0 = 1650u;
        ram.WriteU16(c.S1 + 86u, (ushort)0);
        ram.WriteU8(c.S1 + 128u, (byte)0);
        ram.WriteU16(c.S1 + 46u, (ushort)0);
        ram.WriteU16(c.S1 + 60u, (ushort)0);
        c.RA = 2149388376u;
        PlaySfxPositional_lib(c, m);
        c.V0 = ram.ReadU16(c.S1 + 44u);
    // Shared by ThirdGrowPrim and ThirdPrimReset, both of which load V0 from the step at 44 before
    // jumping here.
    IncrementStep:
        c.V0 = c.V0 + 1u;
        ram.WriteU16(c.S1 + 44u, (ushort)c.V0);
        func_801D1274(c, m);
        return;
    // Uses the same gate as the other Third blocks, and from count 16 on control passes to
    // func_801D10E4. Below 16 with facing nonzero, x8, x20, x32 and x44 are loaded into V0, V1, A0
    // and A1, with V0 decremented, for func_801D10D4. With facing zero, x8 is loaded and the
    // routine at 2149388484 continues.
    ThirdFinalPrim:
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u)
        {
            func_801D1274(c, m);
            return;
        }
        c.V0 = ram.ReadU8(c.S1 + 128u);
        c.A2 = ram.ReadU32(c.S1 + 124u);
        c.V0 = c.V0 < 16u ? 1u : 0u;
        if (c.V0 == 0u)
        {
            func_801D10E4(c, m);
            return;
        }
        c.V0 = ram.ReadU16(c.S1 + 20u);
        if (c.V0 != 0u)
        {
            c.V0 = ram.ReadU16(c.A2 + 8u);
            c.V1 = ram.ReadU16(c.A2 + 20u);
            c.A0 = ram.ReadU16(c.A2 + 32u);
            c.A1 = ram.ReadU16(c.A2 + 44u);
            c.V0 = c.V0 - 1u;
            func_801D10D4(c, m);
            return;
        }
        c.V0 = ram.ReadU16(c.A2 + 8u);
        Dispatcher.Call(c, m, 2149388484u);
    }
}
