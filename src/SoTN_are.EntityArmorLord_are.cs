/*
 * Runs one update of an entity's step machine, working directly on the registers in a CpuContext
 * and on an IMemory image, with the entity's base address held in S1 for the whole call. It first
 * handles a flagged case for low step numbers. It then reads the step halfword at +44 and looks up
 * a word table. Each table entry is compared against a fixed set of label addresses, so the
 * matching block runs, and an entry that matches none is passed to Dispatcher.Call. Most blocks
 * end by writing the byte at +71 and the halfwords at +16 and +18; a second table, keyed by the
 * halfword at +86, may then override +16 before the saved registers are restored. The blocks from
 * girlInit onward are also reachable from both tables, drive their own steps through
 * HuntingGirlTransitionToStep_are, and leave through calls such as func_801CDA50 instead of the
 * shared epilogue.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
public static partial class SoTN_are
{
/// <summary>
/// Results go back only through registers in c and writes to m; the method itself returns nothing,
/// so callers read V0 or the entity fields afterwards.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityArmorLord_are(CpuContext c, IMemory m)
{
    // The cast throws InvalidCastException if m is any other IMemory implementation, so callers
    // must pass a PSMemory.
    var memory = (PSMemory)m;
    // Reserves a 32-byte stack frame and saves S1 at +20, RA at +24 and S0 at +16. The epilogue
    // label reloads the same three slots, so these offsets and the 32-byte size must change
    // together.
    c.SP = c.SP - 32u;
    memory.WriteU32(c.SP + 20u, c.S1);
    // From here on S1 is the entity base; every "+n" field below is an offset from it, and S1 is
    // not reassigned until the epilogue.
    c.S1 = c.A0;
    memory.WriteU32(c.SP + 24u, c.RA);
    memory.WriteU32(c.SP + 16u, c.S0);
    // Tests bit 0x100 of the flags word at +52. Only when it is set, and the step is below 8, does
    // the teardown block below run.
    c.V0 = memory.ReadU32(c.S1 + 52u);
    c.V0 = c.V0 & 256u;
    if (c.V0 != 0u)
    {
        // Unsigned compare on the step halfword, so steps 0 to 7 qualify; for example step 9 skips
        // straight to the dispatch.
        c.V0 = memory.ReadU16(c.S1 + 44u);
        c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
        if (c.V0 != 0u)
        {
            // Destroys the entity that sits 188 bytes after this one; stepInit creates an entity
            // at that same address.
            c.A0 = c.S1 + 188u;
            c.RA = 2149367648u;
            DestroyEntity_are(c, m);
            c.A0 = 1875u;
            c.RA = 2149367656u;
            PlaySfxPositional_are(c, m);
            // Bit 0x800000 (bit 23) is set by girlInit, which also stores an index at +100; this
            // branch hands that index back through a function pointer read from a global word.
            c.V0 = memory.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u)
            {
                c.V0 = 3758030848u;
            }
            else
            {
                c.V0 = 3758030848u;
                c.A0 = memory.ReadU32(c.S1 + 100u);
                c.V0 = 2147745792u;
                c.V0 = memory.ReadU32(c.V0 - 14412u);
                c.RA = 2149367700u;
                Dispatcher.Call(c, m, c.V0);
                // 0xFF7F0000 | 0xFFFF gives mask 0xFF7FFFFF, which clears only bit 23. The release
                // therefore runs once even if this block is entered again.
                c.V1 = 4286513152u;
                c.V0 = memory.ReadU32(c.S1 + 52u);
                c.V1 = c.V1 | 65535u;
                c.V0 = c.V0 & c.V1;
                memory.WriteU32(c.S1 + 52u, c.V0);
                c.V0 = 3758030848u;
            }
            // 0xDFFF0000 | 0xFFFF gives 0xDFFFFFFF, which clears bit 29 of the flags word re-read
            // at +52.
            c.V0 = c.V0 | 65535u;
            c.V1 = memory.ReadU32(c.S1 + 52u);
            c.A1 = memory.ReadU16(c.S1 + 36u);
            c.A0 = 8u;
            // Zeroes +60, lowers the halfword at +36 by 4 and calls SetStep_are with A0 = 8. The
            // dispatch below still uses the step read after this call.
            memory.WriteU16(c.S1 + 60u, (ushort)0);
            c.V1 = c.V1 & c.V0;
            c.A1 = c.A1 - 4u;
            memory.WriteU32(c.S1 + 52u, c.V1);
            memory.WriteU16(c.S1 + 36u, (ushort)c.A1);
            c.RA = 2149367764u;
            SetStep_are(c, m);
        }
    }
    // Main dispatch. A step of 10 or more skips the table and falls through to defaultHitbox, so
    // it only gets the common field writes.
    c.V1 = memory.ReadU16(c.S1 + 44u);
    c.V0 = (uint)(c.V1 < 10u ? 1 : 0);
    uint target;
    if (c.V0 == 0u)
    {
        c.V0 = c.V1 << 2;
    }
    else
    {
        c.V0 = c.V1 << 2;
        // The entry is the word at the table base + step*4; for example step 3 reads the word 12
        // bytes into the table.
        c.At = 2149253120u;
        c.At = c.At + c.V0;
        c.V0 = memory.ReadU32(c.At + 22176u);
        target = c.V0;
        // The nested compares form a binary search over the known label addresses. Adding a target
        // means inserting it in the right range, or it falls through to Dispatcher.Call.
        if (target <= 2149369380u)
        {
            if (target <= 2149368352u)
            {
                if (target <= 2149367864u)
                {
                    if (target == 2149367808u) { goto stepInit; }
                    if (target == 2149367864u) { goto stepIdle; }
                }
                else
                {
                    if (target == 2149367908u) { goto stepWaitForPlayer; }
                    if (target == 2149367936u) { goto stepWalk; }
                    if (target == 2149368352u) { goto stepAttack; }
                }
            }
            else if (target <= 2149369020u)
            {
                if (target == 2149368640u) { goto stepKnockback; }
                if (target == 2149368864u) { goto stepSpawnProjectile; }
                if (target == 2149369020u) { goto stepStagger; }
            }
            else
            {
                if (target == 2149369116u) { goto stepDying; }
                if (target == 2149369276u) { goto stepDeathEnd; }
                if (target == 2149369380u) { goto hitboxOffset16; }
            }
        }
        else if (target <= 2149372288u)
        {
            if (target <= 2149369408u)
            {
                if (target == 2149369388u) { goto hitboxOffsetNegative; }
                if (target == 2149369408u) { goto hitboxOffset7; }
            }
            else
            {
                if (target == 2149369416u) { goto epilogue; }
                if (target == 2149371960u) { goto girlInit; }
                if (target == 2149372288u) { goto girlWait; }
            }
        }
        else if (target <= 2149372716u)
        {
            if (target == 2149372372u) { goto girlStepA; }
            if (target == 2149372540u) { goto girlStepB; }
            if (target == 2149372716u) { goto girlStepC; }
        }
        else
        {
            if (target == 2149372920u) { goto girlStepD; }
            if (target == 2149373160u) { goto girlStepE; }
            if (target == 2149373448u) { goto girlStepF; }
        }
        // An unknown target is executed through Dispatcher.Call, and the method returns at once
        // without running the epilogue here.
        Dispatcher.Call(c, m, c.V0);
        return;
    stepInit:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 3012u;
        c.RA = 2149367824u;
        InitializeEntity_are(c, m);
        c.A0 = 55u;
        c.A1 = c.S1;
        c.A2 = c.S1 + 188u;
        c.RA = 2149367840u;
        CreateEntityFromEntity_are(c, m);
        c.RA = 2149367848u;
        GetSideToPlayer_are(c, m);
        // Facing = (side & 1) ^ 1, so side 0 gives facing 1 and side 1 gives facing 0. The same
        // three-line pattern repeats wherever GetSideToPlayer_are is called.
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 ^ 1u;
        memory.WriteU16(c.S1 + 20u, (ushort)c.V0);
        goto defaultHitbox;
    stepIdle:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9556u;
        c.RA = 2149367880u;
        Dispatcher.Call(c, m, 2149302012u);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u)
        {
            c.V0 = 28u;
            goto writeHitbox;
        }
        c.V0 = 28u;
        c.A0 = 2u;
        c.RA = 2149367900u;
        SetStep_are(c, m);
        c.V0 = 28u;
        goto writeHitbox;
    stepWaitForPlayer:
        c.RA = 2149367916u;
        // Signed compare: a distance of 159 moves the entity on to step 3 through setWalkStep,
        // while 160 or more keeps it waiting.
        GetDistanceToPlayerX_are(c, m);
        c.V0 = (uint)((int)c.V0 < 160 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = 28u;
            goto writeHitbox;
        }
        c.V0 = 28u;
        goto setWalkStep;
    stepWalk:
        c.V0 = memory.ReadU16(c.S1 + 46u);
        if (c.V0 == 0u)
        {
            c.RA = 2149367960u;
            GetSideToPlayer_are(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            memory.WriteU16(c.S1 + 20u, (ushort)c.V0);
            c.V0 = memory.ReadU8(c.S1 + 20u);
            memory.WriteU8(c.S1 + 132u, (byte)c.V0);
            c.RA = 2149367984u;
            Random_are(c, m);
            // Random & 3 gives 0 to 3, which is doubled into a halfword offset. For example, a
            // roll of 2 reads the halfword 4 bytes into the table at base+9580 and stores it as
            // the countdown at +128.
            c.V0 = c.V0 & 3u;
            c.V0 = c.V0 << 1;
            c.V1 = memory.ReadU16(c.S1 + 46u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU16(c.At + 9580u);
            c.V1 = c.V1 + 1u;
            memory.WriteU16(c.S1 + 128u, (ushort)c.V0);
            memory.WriteU16(c.S1 + 46u, (ushort)c.V1);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9588u;
        c.A1 = c.S1;
        c.RA = 2149368036u;
        // AnimateEntity_are returning zero makes the entity re-face the player on that pass.
        AnimateEntity_are(c, m);
        if (c.V0 == 0u)
        {
            c.RA = 2149368052u;
            GetSideToPlayer_are(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            memory.WriteU16(c.S1 + 20u, (ushort)c.V0);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9572u;
        c.RA = 2149368080u;
        UnkCollisionFunc2_are(c, m);
        // The heading byte at +132 picks the velocity word at +8: 16384 when it is nonzero,
        // otherwise 4294950912, which is -16384 as a signed 32-bit value.
        c.V0 = memory.ReadU8(c.S1 + 132u);
        if (c.V0 != 0u)
        {
            c.V0 = 16384u;
        }
        else
        {
            c.V0 = 16384u;
            c.V0 = 4294950912u;
        }
        memory.WriteU32(c.S1 + 8u, c.V0);
        c.RA = 2149368108u;
        // The distance is sign-extended from 16 bits. Below 80 the heading becomes facing ^ 1 and
        // the entity backs away; 113 or more sets the heading to facing; 80 to 112 keeps the
        // current heading. For example, 50 gives facing ^ 1 and 120 gives facing.
        GetDistanceToPlayerX_are(c, m);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < 80 ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = (uint)((int)c.V1 < 113 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 113 ? 1 : 0);
            c.V0 = memory.ReadU8(c.S1 + 20u);
            c.V0 = c.V0 ^ 1u;
            memory.WriteU8(c.S1 + 132u, (byte)c.V0);
            c.V0 = (uint)((int)c.V1 < 113 ? 1 : 0);
        }
        if (c.V0 == 0u)
        {
            c.V0 = memory.ReadU8(c.S1 + 20u);
            memory.WriteU8(c.S1 + 132u, (byte)c.V0);
        }
        // Decrements the timer at +128, testing only its low 16 bits. When it reaches zero, Random
        // & 7 picks one of eight bytes at base+9548 as the next step.
        c.V0 = memory.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        memory.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0u)
        {
            c.RA = 2149368204u;
            GetSideToPlayer_are(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            memory.WriteU16(c.S1 + 20u, (ushort)c.V0);
            c.RA = 2149368220u;
            Random_are(c, m);
            c.V0 = c.V0 & 7u;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = memory.ReadU8(c.At + 9548u);
            c.RA = 2149368244u;
            SetStep_are(c, m);
        }
        // Bit 1024 of a global word combined with the latch byte at +133 gives at most one
        // coin-flip for step 7 per stretch in which the bit stays set. The latch clears to 0 only
        // when the bit is clear.
        c.V0 = 2147942400u;
        c.V0 = memory.ReadU32(c.V0 + 12076u);
        c.V0 = c.V0 & 1024u;
        if (c.V0 != 0u)
        {
            c.V0 = memory.ReadU8(c.S1 + 133u);
            if (c.V0 != 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.RA = 2149368292u;
                Random_are(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.RA = 2149368312u;
                    GetSideToPlayer_are(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    memory.WriteU16(c.S1 + 20u, (ushort)c.V0);
                    c.A0 = 7u;
                    c.RA = 2149368332u;
                    SetStep_are(c, m);
                    c.V0 = 1u;
                }
            }
            memory.WriteU8(c.S1 + 133u, (byte)c.V0);
            goto defaultHitbox;
        }
        memory.WriteU8(c.S1 + 133u, (byte)0);
        goto defaultHitbox;
    stepAttack:
        c.V1 = memory.ReadU16(c.S1 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.V0 = 28u;
                    goto attackWindUp;
                }
                c.V0 = 28u;
                goto writeHitbox;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.V0 = 28u;
                goto attackRecover;
            }
            c.V0 = 28u;
            goto writeHitbox;
        attackWindUp:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9600u;
            c.A1 = c.S1;
            c.RA = 2149368428u;
            AnimateEntity_are(c, m);
            if (c.V0 != 0u)
            {
                c.V0 = 28u;
                goto writeHitbox;
            }
            c.V0 = 28u;
            c.V0 = memory.ReadU16(c.S1 + 46u);
            c.V1 = 128u;
            // When the animation finishes, zeroes +80 and +82, loads 128 into the timer at +128
            // and advances to substep 1.
            memory.WriteU16(c.S1 + 80u, (ushort)0);
            memory.WriteU16(c.S1 + 82u, (ushort)0);
            memory.WriteU16(c.S1 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
            goto defaultHitbox;
        }
        // Substep 1 animates and counts the timer down; at zero it clears +80 and +82 again and
        // moves to substep 2.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9624u;
        c.A1 = c.S1;
        c.RA = 2149368484u;
        AnimateEntity_are(c, m);
        c.V0 = memory.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        memory.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u)
        {
            c.V0 = 2454257664u;
        }
        else
        {
            c.V0 = 2454257664u;
            c.V0 = memory.ReadU16(c.S1 + 46u);
            memory.WriteU16(c.S1 + 80u, (ushort)0);
            memory.WriteU16(c.S1 + 82u, (ushort)0);
            c.V0 = c.V0 + 1u;
            memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
            c.V0 = 2454257664u;
        }
        c.V1 = memory.ReadU16(c.S1 + 128u);
        // 0x92490000 | 0x2493 is a fixed-point reciprocal multiplier. With the HI word, the shift
        // and the sign correction, it gives timer / 7, and the lines after it subtract 7 *
        // quotient to leave timer mod 7.
        c.V0 = c.V0 | 9363u;
        c.V1 = c.V1 << 16;
        c.A0 = (uint)((int)c.V1 >> 16);
        long product = (long)(int)c.A0 * (long)(int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V1 = (uint)((int)c.V1 >> 31);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.V0 = c.V0 - c.V1;
        c.V1 = c.V0 << 3;
        c.V1 = c.V1 - c.V0;
        c.A0 = c.A0 - c.V1;
        c.A0 = c.A0 << 16;
        // A remainder of zero plays PlaySfxPositional_are with A0 = 1546. For example, timer 21
        // plays it, timer 20 (remainder 6) does not, so it fires every seventh tick.
        if (c.A0 != 0u)
        {
            c.V0 = 28u;
            goto writeHitbox;
        }
        c.V0 = 28u;
        c.A0 = 1546u;
        c.RA = 2149368608u;
        PlaySfxPositional_are(c, m);
        c.V0 = 28u;
        goto writeHitbox;
    attackRecover:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9632u;
        c.A1 = c.S1;
        c.RA = 2149368632u;
        AnimateEntity_are(c, m);
        goto resumeIfDone;
    stepKnockback:
        c.V0 = memory.ReadU16(c.S1 + 46u);
        if (c.V0 == 0u)
        {
            c.V0 = memory.ReadU16(c.S1 + 46u);
            memory.WriteU32(c.S1 + 8u, 0u);
            memory.WriteU32(c.S1 + 12u, 0u);
            c.V0 = c.V0 + 1u;
            memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
        }
        // Plays the two sounds and calls a global function pointer with A0 = 4 only when the
        // signed halfword at +82 is zero and the one at +86 equals 20.
        c.V0 = (uint)(short)memory.ReadU16(c.S1 + 82u);
        if (c.V0 != 0u)
        {
            c.V0 = 20u;
        }
        else
        {
            c.V0 = 20u;
            c.V1 = (uint)(short)memory.ReadU16(c.S1 + 86u);
            if (c.V1 == c.V0)
            {
                c.A0 = 1735u;
                c.RA = 2149368716u;
                PlaySfxPositional_are(c, m);
                c.A0 = 1873u;
                c.RA = 2149368724u;
                PlaySfxPositional_are(c, m);
                c.V0 = 2147745792u;
                c.V0 = memory.ReadU32(c.V0 - 14400u);
                c.A0 = 4u;
                c.RA = 2149368744u;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        // This 32-bit read spans the halfwords at +80 and +82, so it equals 5 only when +80 is 5
        // and +82 is zero.
        c.V1 = memory.ReadU32(c.S1 + 80u);
        c.V0 = 5u;
        if (c.V1 == c.V0)
        {
            c.V0 = memory.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u)
            {
                c.V0 = 262144u;
            }
            else
            {
                // 4294705152 is -262144 as a signed value, the mirror of 262144 for facing 0.
                c.V0 = 4294705152u;
            }
            memory.WriteU32(c.S1 + 8u, c.V0);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9572u;
        c.RA = 2149368808u;
        UnkCollisionFunc2_are(c, m);
        // Applies friction v = v - v/8, with v/8 rounded toward zero by adding 7 before the shift
        // when v is negative. For example, 262144 becomes 229376 and -262144 becomes -229376.
        c.V1 = memory.ReadU32(c.S1 + 8u);
        if ((int)c.V1 >= 0)
        {
            c.V0 = c.V1;
        }
        else
        {
            c.V0 = c.V1;
            c.V0 = c.V1 + 7u;
        }
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V0 = c.V1 - c.V0;
        memory.WriteU32(c.S1 + 8u, c.V0);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9640u;
        c.A1 = c.S1;
        c.RA = 2149368856u;
        AnimateEntity_are(c, m);
        goto resumeIfDone;
    stepSpawnProjectile:
        c.V0 = memory.ReadU16(c.S1 + 80u);
        c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = memory.ReadU16(c.S1 + 46u);
            if (c.V0 == 0u)
            {
                c.A0 = 1632u;
                c.RA = 2149368908u;
                PlaySfxPositional_are(c, m);
                c.A0 = 1874u;
                c.RA = 2149368916u;
                PlaySfxPositional_are(c, m);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149368932u;
                // AllocEntity_are searches the range from A0 to A1 and may return zero. The
                // substep still increments below, so a failed allocation is not retried.
                AllocEntity_are(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 56u;
                }
                else
                {
                    c.A0 = 56u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149368956u;
                    CreateEntityFromEntity_are(c, m);
                    c.V1 = memory.ReadU16(c.S1 + 20u);
                    c.V0 = 2149384192u;
                    c.V0 = c.V0 - 21800u;
                    // The new entity gets a fixed word at +40, a step of 0 at +44 and this
                    // entity's facing at +20.
                    memory.WriteU32(c.S0 + 40u, c.V0);
                    memory.WriteU16(c.S0 + 44u, (ushort)0);
                    memory.WriteU16(c.S0 + 20u, (ushort)c.V1);
                }
                c.V0 = memory.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9664u;
        c.A1 = c.S1;
        c.RA = 2149369012u;
        AnimateEntity_are(c, m);
        goto resumeIfDone;
    stepStagger:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9692u;
        c.A1 = c.S1;
        c.RA = 2149369036u;
        AnimateEntity_are(c, m);
        if (c.V0 != 0u)
        {
            c.V0 = 3u;
        }
        else
        {
            c.V0 = 3u;
            memory.WriteU16(c.S1 + 60u, (ushort)c.V0);
            memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
        }
        // While +80 is below 2 the pass ends here. From 2 upward it calls func_us_801D1A9C_are,
        // and bit 23 of the flags, rather than an animation result, decides the return to step 3.
        c.V0 = memory.ReadU16(c.S1 + 80u);
        c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = 28u;
            goto writeHitbox;
        }
        c.V0 = 28u;
        c.RA = 2149369080u;
        func_us_801D1A9C_are(c, m);
        c.V0 = memory.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        c.V0 = c.V0 & c.V1;
    resumeIfDone:
        if (c.V0 != 0u)
        {
            c.V0 = 28u;
            goto writeHitbox;
        }
        c.V0 = 28u;
    setWalkStep:
        c.A0 = 3u;
        c.RA = 2149369108u;
        SetStep_are(c, m);
        c.V0 = 28u;
        goto writeHitbox;
    stepDying:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9704u;
        c.A1 = c.S1;
        c.RA = 2149369132u;
        AnimateEntity_are(c, m);
        if (c.V0 == 0u)
        {
            c.A0 = 9u;
            c.RA = 2149369148u;
            SetStep_are(c, m);
        }
        // Debris spawns only when the low three bits of a global word are zero, that is, for one
        // value in every eight.
        c.V0 = 2147745792u;
        c.V0 = memory.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 7u;
        if (c.V0 != 0u)
        {
            c.V0 = 28u;
            goto writeHitbox;
        }
        c.V0 = 28u;
        c.A0 = 1619u;
        c.RA = 2149369180u;
        PlaySfxPositional_are(c, m);
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149369196u;
        AllocEntity_are(c, m);
        c.S0 = c.V0;
        // If allocation fails the pass goes straight to defaultHitbox; A0 = 6 in that branch has
        // no effect.
        if (c.S0 == 0u)
        {
            c.A0 = 6u;
            goto defaultHitbox;
        }
        c.A0 = 6u;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149369220u;
        CreateEntityFromEntity_are(c, m);
        c.RA = 2149369228u;
        Random_are(c, m);
        // Offsets the halfword at +2 by (rand & 31) - 16, from -16 to +15, and the one at +6 by
        // (rand & 63) - 16, from -16 to +47. For example, rolls of 31 and 0 give +15 and -16.
        c.V1 = memory.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 & 31u;
        c.V1 = c.V1 - 16u;
        c.V1 = c.V1 + c.V0;
        memory.WriteU16(c.S0 + 2u, (ushort)c.V1);
        c.RA = 2149369252u;
        Random_are(c, m);
        c.V1 = memory.ReadU16(c.S0 + 6u);
        c.V0 = c.V0 & 63u;
        c.V1 = c.V1 - 16u;
        c.V1 = c.V1 + c.V0;
        memory.WriteU16(c.S0 + 6u, (ushort)c.V1);
        goto defaultHitbox;
    stepDeathEnd:
        c.RA = 2149369284u;
        func_us_801D1DAC_are(c, m);
        if (c.V0 == 0u)
        {
            c.V0 = 28u;
            goto writeHitbox;
        }
        c.V0 = 28u;
        c.A0 = c.S1;
        c.RA = 2149369300u;
        DestroyEntity_are(c, m);
        goto epilogue;
    }
defaultHitbox:
    c.V0 = 28u;
writeHitbox:
    memory.WriteU8(c.S1 + 71u, (byte)c.V0);
    c.V0 = memory.ReadU16(c.S1 + 86u);
    c.V1 = 12u;
    memory.WriteU16(c.S1 + 16u, (ushort)0);
    memory.WriteU16(c.S1 + 18u, (ushort)c.V1);
    // (+86 - 4) is sign-extended to 16 bits, then compared unsigned against 27, which admits
    // values 4 to 30. For example, +86 = 2 gives -2, which reads as a huge unsigned value and
    // skips the table.
    c.V0 = c.V0 - 4u;
    c.V0 = c.V0 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.V0 = (uint)(c.V1 < 27u ? 1 : 0);
    if (c.V0 == 0u)
    {
        c.V0 = c.V1 << 2;
        goto epilogue;
    }
    c.V0 = c.V1 << 2;
    c.At = 2149253120u;
    c.At = c.At + c.V0;
    // This second table starts 40 bytes, or ten entries, after the first one, and it is indexed by
    // the +86 value rather than the step.
    c.V0 = memory.ReadU32(c.At + 22216u);
    target = c.V0;
    if (target <= 2149372288u)
    {
        if (target <= 2149369408u)
        {
            if (target == 2149369380u) { goto hitboxOffset16; }
            if (target == 2149369388u) { goto hitboxOffsetNegative; }
            if (target == 2149369408u) { goto hitboxOffset7; }
        }
        else
        {
            if (target == 2149369416u) { goto epilogue; }
            if (target == 2149371960u) { goto girlInit; }
            if (target == 2149372288u) { goto girlWait; }
        }
    }
    else if (target <= 2149372716u)
    {
        if (target == 2149372372u) { goto girlStepA; }
        if (target == 2149372540u) { goto girlStepB; }
        if (target == 2149372716u) { goto girlStepC; }
    }
    else
    {
        if (target == 2149372920u) { goto girlStepD; }
        if (target == 2149373160u) { goto girlStepE; }
        if (target == 2149373448u) { goto girlStepF; }
    }
    // As with the first table, an unmatched entry is run through Dispatcher.Call and the method
    // returns immediately.
    Dispatcher.Call(c, m, c.V0);
    return;
hitboxOffset16:
    c.V0 = 16u;
    goto writeHitboxOffset;
hitboxOffsetNegative:
    c.V0 = 4294967294u;
    memory.WriteU16(c.S1 + 16u, (ushort)c.V0);
    c.V0 = 26u;
    memory.WriteU8(c.S1 + 71u, (byte)c.V0);
    goto epilogue;
hitboxOffset7:
    c.V0 = 7u;
writeHitboxOffset:
    memory.WriteU16(c.S1 + 16u, (ushort)c.V0);
epilogue:
    c.RA = memory.ReadU32(c.SP + 24u);
    c.S1 = memory.ReadU32(c.SP + 20u);
    c.S0 = memory.ReadU32(c.SP + 16u);
    c.SP = c.SP + 32u;
    return;
girlInit:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 3048u;
    c.RA = 2149371976u;
    InitializeEntity_are(c, m);
    c.A0 = 4u;
    c.V0 = 10u;
    memory.WriteU8(c.S1 + 71u, (byte)c.V0);
    memory.WriteU8(c.S1 + 70u, (byte)c.V0);
    c.V0 = 2u;
    memory.WriteU16(c.S1 + 60u, (ushort)c.V0);
    c.V0 = 4u;
    memory.WriteU8(c.S1 + 25u, (byte)c.V0);
    memory.WriteU16(c.S1 + 30u, (ushort)0);
    c.V0 = 2147745792u;
    // Calls a global function pointer with A0 = 4 and A1 = 32. A sign-extended 16-bit result of -1
    // means no index was obtained, so the entity destroys itself and leaves through func_801CDBD0.
    c.V0 = memory.ReadU32(c.V0 - 14408u);
    c.A1 = 32u;
    c.RA = 2149372032u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.A0 = (uint)((int)c.V0 >> 16);
    c.V0 = uint.MaxValue;
    if (c.A0 != c.V0)
    {
        c.V0 = c.A0 << 1;
    }
    else
    {
        c.V0 = c.A0 << 1;
        c.A0 = c.S1;
        c.RA = 2149372060u;
        DestroyEntity_are(c, m);
        func_801CDBD0(c, m);
        return;
    }
    // The shifts and adds compute index * 52 (3i, then 12i, 13i, 52i) as a record offset; for
    // example, index 2 selects the record 104 bytes past the base.
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652u;
    c.A1 = c.V0 + c.V1;
    c.V0 = memory.ReadU32(c.S1 + 52u);
    c.V1 = 8388608u;
    // Stores the index at +100 and the record pointer at +124, and sets flag bit 23. This is the
    // pair the block at the top of the method hands back and clears.
    memory.WriteU32(c.S1 + 100u, c.A0);
    memory.WriteU32(c.S1 + 124u, c.A1);
    c.V0 = c.V0 | c.V1;
    memory.WriteU32(c.S1 + 52u, c.V0);
    c.V0 = 21u;
    memory.WriteU16(c.A1 + 26u, (ushort)c.V0);
    c.V0 = 540u;
    memory.WriteU16(c.A1 + 14u, (ushort)c.V0);
    c.V0 = memory.ReadU16(c.S1 + 36u);
    memory.WriteU16(c.A1 + 38u, (ushort)c.V0);
    c.V1 = memory.ReadU16(c.S1 + 36u);
    c.V0 = 8u;
    memory.WriteU16(c.A1 + 50u, (ushort)c.V0);
    memory.WriteU16(c.A1 + 38u, (ushort)c.V1);
    // The record's first word is a link to the next node. The head is kept at both +148 and +152,
    // and girlStage2 later copies +148 into +152 again.
    c.A1 = memory.ReadU32(c.A1);
    memory.WriteU32(c.S1 + 148u, c.A1);
    if (c.A1 == 0u)
    {
        memory.WriteU32(c.S1 + 152u, c.A1);
    }
    else
    {
        memory.WriteU32(c.S1 + 152u, c.A1);
        c.A0 = 2u;
        c.V1 = 8u;
        // Walks the linked nodes until the link is zero, setting byte +7 to 2, byte +43 to 0, +50
        // to 8 and +38 to this entity's +36 plus one, and polls interrupts once per node.
        do
        {
            Interrupts.Poll(c, m);
            memory.WriteU8(c.A1 + 7u, (byte)c.A0);
            memory.WriteU8(c.A1 + 43u, (byte)0);
            c.V0 = memory.ReadU16(c.S1 + 36u);
            memory.WriteU16(c.A1 + 50u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            memory.WriteU16(c.A1 + 38u, (ushort)c.V0);
            c.A1 = memory.ReadU32(c.A1);
        } while (c.A1 != 0u);
    }
    // Creates three entities with A0 = 59 at S1+188, +376 and +564, 188 bytes apart, and writes 1,
    // 2 and 3 into their +48 halfwords.
    c.S2 = c.S1 + 188u;
    c.S0 = 0u;
    while (true)
    {
        Interrupts.Poll(c, m);
        c.A0 = 59u;
        c.A1 = c.S2;
        c.RA = 2149372252u;
        CreateEntityFromCurrentEntity_are(c, m);
        c.V0 = c.S0 + 1u;
        memory.WriteU16(c.S2 + 48u, (ushort)c.V0);
        c.S0 = c.V0;
        c.V0 = (uint)((int)c.S0 < 3 ? 1 : 0);
        if (c.V0 == 0u)
        {
            break;
        }
        c.S2 = c.S2 + 188u;
    }
    c.S2 = c.S2 + 188u;
    c.V0 = 512u;
    // +142 starts at 512; girlStepC and girlStepD count it down and reset it.
    memory.WriteU16(c.S1 + 142u, (ushort)c.V0);
    func_801CDA50(c, m);
    return;
girlWait:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 10000u;
    c.RA = 2149372304u;
    Dispatcher.Call(c, m, 2149302012u);
    c.V0 = c.V0 & 1u;
    if (c.V0 == 0u)
    {
        func_801CDA50(c, m);
        return;
    }
    c.RA = 2149372324u;
    GetSideToPlayer_are(c, m);
    c.V0 = c.V0 & 1u;
    c.V0 = c.V0 ^ 1u;
    memory.WriteU16(c.S1 + 20u, (ushort)c.V0);
    // Saves (+6) + a global halfword into +144, which girlStepF reads back before requesting step
    // 2.
    c.V0 = memory.ReadU16(c.S1 + 6u);
    c.V1 = 2147942400u;
    c.V1 = memory.ReadU16(c.V1 + 12434u);
    c.A0 = 2u;
    c.V0 = c.V0 + c.V1;
    memory.WriteU16(c.S1 + 144u, (ushort)c.V0);
    c.RA = 2149372364u;
    HuntingGirlTransitionToStep_are(c, m);
    func_801CDA50(c, m);
    return;
girlStepA:
    c.V1 = memory.ReadU16(c.S1 + 46u);
    c.V0 = 1u;
    if (c.V1 == c.V0)
    {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    }
    else
    {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0u)
        {
            if (c.V1 == 0u)
            {
                c.A0 = 0u;
            }
            else
            {
                c.A0 = 0u;
                func_801CDA50(c, m);
                return;
            }
        }
        else
        {
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.A0 = 0u;
                goto girlAdvance;
            }
            c.A0 = 0u;
            func_801CDA50(c, m);
            return;
        }
        // On substep 0 this calls the fixed routine with A0 = 0 and A1 = 0, advances the substep,
        // and then falls into the substep-1 call in the same pass.
        c.A1 = 0u;
        c.RA = 2149372440u;
        Dispatcher.Call(c, m, 2149371116u);
        c.V0 = memory.ReadU16(c.S1 + 46u);
        c.V0 = c.V0 + 1u;
        memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
    }
    // Takes the func_801CD918 exit only when the horizontal distance is below 80 and the vertical
    // distance is below 48; otherwise it leaves through func_801CDA50.
    c.A0 = 0u;
    c.A1 = 1u;
    c.RA = 2149372468u;
    Dispatcher.Call(c, m, 2149371116u);
    c.RA = 2149372476u;
    GetDistanceToPlayerX_are(c, m);
    c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
    if (c.V0 == 0u)
    {
        func_801CDA50(c, m);
        return;
    }
    c.RA = 2149372496u;
    GetDistanceToPlayerY_are(c, m);
    c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
    if (c.V0 == 0u)
    {
        func_801CDA50(c, m);
        return;
    }
    func_801CD918(c, m);
    return;
girlAdvance:
    Interrupts.Poll(c, m);
    c.A1 = 2u;
    c.RA = 2149372524u;
    Dispatcher.Call(c, m, 2149371116u);
    if (c.V0 != 0u)
    {
        goto girlToStep3;
    }
    func_801CDA50(c, m);
    return;
girlStepB:
    c.V1 = memory.ReadU16(c.S1 + 46u);
    c.V0 = 1u;
    if (c.V1 == c.V0)
    {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    }
    else
    {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0u)
        {
            if (c.V1 == 0u)
            {
                c.A0 = 1u;
            }
            else
            {
                c.A0 = 1u;
                func_801CDA50(c, m);
                return;
            }
        }
        else
        {
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.A0 = 1u;
                goto girlAdvance;
            }
            c.A0 = 1u;
            func_801CDA50(c, m);
            return;
        }
        c.A1 = 0u;
        c.RA = 2149372608u;
        Dispatcher.Call(c, m, 2149371116u);
        c.V0 = memory.ReadU16(c.S1 + 46u);
        c.V1 = 48u;
        memory.WriteU16(c.S1 + 128u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
    }
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 10156u;
    c.RA = 2149372644u;
    Dispatcher.Call(c, m, 2149370232u);
    c.A0 = 1u;
    c.A1 = 1u;
    c.RA = 2149372656u;
    Dispatcher.Call(c, m, 2149371116u);
    // When the timer at +128 reaches zero, the substep moves to 2, so the next pass runs
    // girlAdvance.
    c.V0 = memory.ReadU16(c.S1 + 128u);
    c.V0 = c.V0 - 1u;
    memory.WriteU16(c.S1 + 128u, (ushort)c.V0);
    c.V0 = c.V0 << 16;
    if (c.V0 == 0u)
    {
        c.V0 = memory.ReadU16(c.S1 + 46u);
        c.V0 = c.V0 + 1u;
        memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
    }
    c.RA = 2149372708u;
    // A horizontal distance below 64 requests step 5 through the shared girlTransitionIfNear test.
    GetDistanceToPlayerX_are(c, m);
    c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
    goto girlTransitionIfNear;
girlStepC:
    c.V0 = memory.ReadU16(c.S1 + 46u);
    if (c.V0 != 0u)
    {
        c.V1 = 64u;
    }
    else
    {
        c.V1 = 64u;
        c.V0 = memory.ReadU16(c.S1 + 46u);
        memory.WriteU16(c.S1 + 128u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
    }
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 10084u;
    c.RA = 2149372764u;
    Dispatcher.Call(c, m, 2149370232u);
    c.RA = 2149372772u;
    GetDistanceToPlayerX_are(c, m);
    // +142 decrements only on passes where the player is 81 or more away. After 512 such passes it
    // is reset to 512 and step 4 is requested.
    c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
    if (c.V0 == 0u)
    {
        c.V0 = memory.ReadU16(c.S1 + 142u);
        c.V0 = c.V0 - 1u;
        memory.WriteU16(c.S1 + 142u, (ushort)c.V0);
    }
    c.V0 = (uint)(short)memory.ReadU16(c.S1 + 142u);
    if (c.V0 != 0u)
    {
        c.V0 = 512u;
    }
    else
    {
        c.V0 = 512u;
        memory.WriteU16(c.S1 + 142u, (ushort)c.V0);
        c.A0 = 4u;
        c.RA = 2149372828u;
        HuntingGirlTransitionToStep_are(c, m);
    }
    c.RA = 2149372836u;
    GetSideToPlayer_are(c, m);
    c.V0 = c.V0 & 1u;
    c.V1 = memory.ReadU16(c.S1 + 20u);
    c.V0 = c.V0 ^ 1u;
    // A facing that no longer matches the side toward the player requests step 5.
    if (c.V0 != c.V1)
    {
        c.A0 = 5u;
        c.RA = 2149372864u;
        HuntingGirlTransitionToStep_are(c, m);
    }
    // With +128 at zero, the close-range test (below 80 gives step 5) runs. Otherwise the timer is
    // decremented and a distance below 56 requests step 7.
    c.V0 = (uint)(short)memory.ReadU16(c.S1 + 128u);
    if (c.V0 == 0u)
    {
        c.V1 = c.V0;
        goto girlCheckNear;
    }
    c.V1 = c.V0;
    c.V0 = c.V1 - 1u;
    memory.WriteU16(c.S1 + 128u, (ushort)c.V0);
    c.RA = 2149372892u;
    GetDistanceToPlayerX_are(c, m);
    c.V0 = (uint)((int)c.V0 < 56 ? 1 : 0);
    if (c.V0 == 0u)
    {
        func_801CDA50(c, m);
        return;
    }
    c.A0 = 7u;
    c.RA = 2149372912u;
    HuntingGirlTransitionToStep_are(c, m);
    func_801CDA50(c, m);
    return;
girlStepD:
    c.V0 = memory.ReadU16(c.S1 + 46u);
    if (c.V0 != 0u)
    {
        c.V1 = 16u;
    }
    else
    {
        c.V1 = 16u;
        c.V0 = memory.ReadU16(c.S1 + 46u);
        memory.WriteU16(c.S1 + 128u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
    }
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 10108u;
    c.RA = 2149372968u;
    Dispatcher.Call(c, m, 2149370232u);
    c.RA = 2149372976u;
    GetDistanceToPlayerX_are(c, m);
    c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
    if (c.V0 == 0u)
    {
        c.V0 = memory.ReadU16(c.S1 + 142u);
        c.V0 = c.V0 - 1u;
        memory.WriteU16(c.S1 + 142u, (ushort)c.V0);
    }
    c.V0 = (uint)(short)memory.ReadU16(c.S1 + 142u);
    if (c.V0 != 0u)
    {
        c.V0 = 512u;
    }
    else
    {
        c.V0 = 512u;
        memory.WriteU16(c.S1 + 142u, (ushort)c.V0);
        c.A0 = 4u;
        c.RA = 2149373032u;
        HuntingGirlTransitionToStep_are(c, m);
    }
    c.RA = 2149373040u;
    GetDistanceToPlayerX_are(c, m);
    c.V0 = (uint)((int)c.V0 < 97 ? 1 : 0);
    if (c.V0 == 0u)
    {
        c.A0 = 3u;
        c.RA = 2149373060u;
        HuntingGirlTransitionToStep_are(c, m);
    }
    c.RA = 2149373068u;
    GetSideToPlayer_are(c, m);
    c.V0 = c.V0 & 1u;
    c.V1 = memory.ReadU16(c.S1 + 20u);
    c.V0 = c.V0 ^ 1u;
    if (c.V0 != c.V1)
    {
        c.A0 = 5u;
        c.RA = 2149373096u;
        HuntingGirlTransitionToStep_are(c, m);
    }
    c.V0 = (uint)(short)memory.ReadU16(c.S1 + 128u);
    if (c.V0 != 0u)
    {
        c.V1 = c.V0;
        goto girlDecrementTimer;
    }
    c.V1 = c.V0;
girlCheckNear:
    c.RA = 2149373120u;
    GetDistanceToPlayerX_are(c, m);
    c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
girlTransitionIfNear:
    if (c.V0 == 0u)
    {
        func_801CDA50(c, m);
        return;
    }
    c.A0 = 5u;
    c.RA = 2149373140u;
    HuntingGirlTransitionToStep_are(c, m);
    func_801CDA50(c, m);
    return;
girlDecrementTimer:
    c.V0 = c.V1 - 1u;
    memory.WriteU16(c.S1 + 128u, (ushort)c.V0);
    func_801CDA50(c, m);
    return;
girlStepE:
    c.V1 = memory.ReadU16(c.S1 + 46u);
    c.V0 = 1u;
    if (c.V1 == c.V0)
    {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
    }
    else
    {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0u)
        {
            if (c.V1 == 0u)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                func_801CDA50(c, m);
                return;
            }
        }
        else
        {
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.V0 = 3u;
                goto girlStage2;
            }
            c.V0 = 3u;
            if (c.V1 == c.V0)
            {
                goto girlStage3;
            }
            func_801CDA50(c, m);
            return;
        }
        c.A1 = 0u;
        c.RA = 2149373236u;
        Dispatcher.Call(c, m, 2149371116u);
        c.V0 = memory.ReadU16(c.S1 + 46u);
        c.V0 = c.V0 + 1u;
        memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
    }
    c.A0 = 2u;
    c.A1 = 1u;
    c.RA = 2149373264u;
    Dispatcher.Call(c, m, 2149371116u);
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 10132u;
    c.RA = 2149373280u;
    Dispatcher.Call(c, m, 2149370232u);
    if (c.V0 == 0u)
    {
        func_801CDA50(c, m);
        return;
    }
    func_801CD918(c, m);
    return;
girlStage2:
    c.A0 = 2u;
    c.A1 = 2u;
    c.RA = 2149373308u;
    Dispatcher.Call(c, m, 2149371116u);
    if (c.V0 == 0u)
    {
        c.A0 = 1834u;
        func_801CDA50(c, m);
        return;
    }
    c.A0 = 1834u;
    c.V1 = memory.ReadU32(c.S1 + 148u);
    c.V0 = 1u;
    memory.WriteU8(c.S1 + 134u, (byte)c.V0);
    memory.WriteU16(c.S1 + 156u, (ushort)0);
    memory.WriteU16(c.S1 + 158u, (ushort)0);
    memory.WriteU32(c.S1 + 152u, c.V1);
    c.RA = 2149373344u;
    PlaySfxPositional_are(c, m);
    func_801CD918(c, m);
    return;
girlStage3:
    c.V0 = memory.ReadU8(c.S1 + 133u);
    c.V0 = c.V0 << 2;
    c.At = 2149056512u;
    c.At = c.At + c.V0;
    c.A0 = memory.ReadU32(c.At + 10348u);
    c.RA = 2149373384u;
    Dispatcher.Call(c, m, 2149370232u);
    if (c.V0 == 0u)
    {
        func_801CDA50(c, m);
        return;
    }
    // When that routine returns nonzero, +133 advances and wraps to 0 on reaching 3, so it cycles
    // 0, 1, 2. For example, 2 becomes 3 and is reset to 0. +134 is cleared in both cases before
    // step 3 is requested.
    c.V0 = memory.ReadU8(c.S1 + 133u);
    c.V0 = c.V0 + 1u;
    memory.WriteU8(c.S1 + 133u, (byte)c.V0);
    c.V0 = memory.ReadU8(c.S1 + 133u);
    c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
    if (c.V0 != 0u)
    {
        memory.WriteU8(c.S1 + 134u, (byte)0);
    }
    else
    {
        memory.WriteU8(c.S1 + 134u, (byte)0);
        memory.WriteU8(c.S1 + 133u, (byte)0);
    }
girlToStep3:
    c.A0 = 3u;
    c.RA = 2149373440u;
    HuntingGirlTransitionToStep_are(c, m);
    func_801CDA50(c, m);
    return;
girlStepF:
    c.V1 = memory.ReadU16(c.S1 + 46u);
    if (c.V1 == 0u)
    {
        c.V0 = 1u;
    }
    else
    {
        c.V0 = 1u;
        if (c.V1 == c.V0)
        {
            func_801CD6A0(c, m);
            return;
        }
        func_801CDA50(c, m);
        return;
    }
    // S3 gets (+6) plus the same global halfword girlWait used. Bit 0 of the global word then
    // chooses between func_801CD660, with V0 built from a second global halfword, and a dispatch
    // with V0 = +144.
    c.V1 = (uint)(short)memory.ReadU16(c.S1 + 6u);
    c.A0 = 2147942400u;
    c.A0 = (uint)(short)memory.ReadU16(c.A0 + 12434u);
    c.V0 = 2147942400u;
    c.V0 = memory.ReadU32(c.V0 + 12076u);
    c.V0 = c.V0 & 1u;
    if (c.V0 == 0u)
    {
        c.S3 = c.V1 + c.A0;
    }
    else
    {
        c.S3 = c.V1 + c.A0;
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)memory.ReadU16(c.V0 + 13278u);
        c.V0 = c.V0 + c.A0;
        func_801CD660(c, m);
        return;
    }
    c.V0 = (uint)(short)memory.ReadU16(c.S1 + 144u);
    Dispatcher.Call(c, m, 2149373540u);
}
}
}
