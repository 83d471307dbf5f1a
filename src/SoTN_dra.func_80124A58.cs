/*
 * Runs per-frame updates for game entities held in emulated PlayStation memory, plus one shared
 * epilogue that restores saved registers. Each update takes an entity record pointer in A0 and
 * uses the halfword at 0x2C as a state-machine step: step 0 initialises the record, later steps
 * move it by adding speed words to position words, and some paths end by passing the record to
 * DestroyEntity_dra. The methods mimic MIPS calling rules: each builds a stack frame, saves RA and
 * the S registers it uses, sets RA before every call, and relies on S registers surviving callees
 * while argument registers may not. Besides the entity, they share globals near 0x80080000, such
 * as a 52-byte primitive table at 0x80086FEC that the knife indexes with the word at 0x64.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
public static partial class SoTN_dra
{
    /// <summary>
    /// Loads RA, FP and S7 down to S0 from frame slots 0x44 to 0x20 and then releases a 0x48-byte
    /// frame, so it must run while SP still points at that frame; the caller's saved registers
    /// replace the current values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_80124A58(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        c.RA = p.ReadU32(c.SP + 0x0044);
        c.FP = p.ReadU32(c.SP + 0x0040);
        c.S7 = p.ReadU32(c.SP + 0x003C);
        c.S6 = p.ReadU32(c.SP + 0x0038);
        c.S5 = p.ReadU32(c.SP + 0x0034);
        c.S4 = p.ReadU32(c.SP + 0x0030);
        c.S3 = p.ReadU32(c.SP + 0x002C);
        c.S2 = p.ReadU32(c.SP + 0x0028);
        c.S1 = p.ReadU32(c.SP + 0x0024);
        c.S0 = p.ReadU32(c.SP + 0x0020);
        // The pop comes last so every read above uses the frame's own SP.
        c.SP = c.SP + 0x00000048;
    }
    /// <summary>
    /// Advances one entity per call: a global word gate decides survival, then step 0 initialises
    /// speed and position, step 1 moves the entity and may destroy it, and any higher step does
    /// nothing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityPlayerSleepZ(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        bool destroy;
        // A 0x18-byte frame holds S0 at 0x10 and RA at 0x14, because S0 carries the entity across
        // the SetSpeedX_dra call and every call overwrites RA.
        c.SP = c.SP - 0x00000018;
        p.WriteU32(c.SP + 0x0010, c.S0);
        c.S0 = c.A0;
        c.V1 = 0x80080000;
        c.V1 = p.ReadU32(c.V1 + 0x00003404);
        c.V0 = 0x00040000;
        p.WriteU32(c.SP + 0x0014, c.RA);
        // Any value other than 0x40000 destroys the entity; A0 still holds the entity pointer
        // here, so DestroyEntity_dra gets it without a reload.
        if (c.V1 != c.V0)
        {
            destroy = true;
        }
        else
        {
            c.V1 = p.ReadU16(c.S0 + 0x002C);
            // V0 = 1 serves the else-if test for step 1 below.
            c.V0 = 0x00000001;
            if (c.V1 == 0)
            {
                // A0 = 0x4000 is the argument to SetSpeedX_dra; RA is set to the return address
                // just before the call.
                c.A0 = 0x00004000;
                c.V0 = 0x0000_0011;
                p.WriteU16(c.S0 + 0x0054, (ushort)c.V0);
                // 0xFFFFA000 is -0x6000, the speed added to the word at 0x04 on each step-1 frame.
                c.V0 = 0xFFFFA000;
                p.WriteU32(c.S0 + 0x000C, c.V0);
                c.RA = 0x80124AE4;
                SetSpeedX_dra(c, m);
                // The step is read again after the call because A0 was used as the argument;
                // adding one below stores step 1.
                c.A0 = p.ReadU16(c.S0 + 0x002C);
                c.V0 = 0x0000_0050;
                p.WriteU16(c.S0 + 0x005A, (ushort)c.V0);
                c.V0 = 0x0000_819F;
                p.WriteU16(c.S0 + 0x0016, (ushort)c.V0);
                // 0x800B0000 - 0x1D6C gives 0x800AE294, which goes into the word at 0x4C.
                c.V0 = 0x800B0000;
                c.V0 = c.V0 - 0x00001D6C;
                p.WriteU32(c.S0 + 0x004C, c.V0);
                c.V0 = 0x00100000;
                p.WriteU32(c.S0 + 0x0034, c.V0);
                // On this little-endian memory the halfword at 0x06 is the upper half of the word
                // at 0x04, so taking 0x10 from it shifts that word by -0x100000 and leaves its low
                // half untouched.
                c.V0 = p.ReadU16(c.S0 + 0x0006);
                c.V1 = p.ReadU32(c.S0 + 0x0000);
                p.WriteU16(c.S0 + 0x0014, (ushort)0);
                c.V0 = c.V0 - 0x0010;
                p.WriteU16(c.S0 + 0x0006, (ushort)c.V0);
                c.V0 = p.ReadU32(c.S0 + 0x0008);
                c.A0 = c.A0 + 0x00000001;
                p.WriteU16(c.S0 + 0x002C, (ushort)c.A0);
                // The word at 0x00 gains the word at 0x08 times 32 (shift by 5); a speed of 0x800
                // moves it by 0x10000.
                c.V0 = c.V0 << 5;
                c.V0 = c.V0 + c.V1;
                p.WriteU32(c.S0 + 0x0000, c.V0);
                destroy = false;
            }
            else if (c.V1 != c.V0)
            {
                destroy = false;
            }
            else
            {
                // Step 1 adds the 0x08 word to the 0x00 word and the 0x0C word to the 0x04 word,
                // once per frame.
                c.V0 = p.ReadU32(c.S0 + 0x0000);
                c.V1 = p.ReadU32(c.S0 + 0x0008);
                c.V0 = c.V0 + c.V1;
                p.WriteU32(c.S0 + 0x0000, c.V0);
                c.V0 = p.ReadU32(c.S0 + 0x0004);
                c.V1 = p.ReadU32(c.S0 + 0x000C);
                // The halfword at 0x52 is sign-extended, so any value of 0x8000 or above counts as
                // negative and destroys the entity.
                c.A0 = (uint)(short)p.ReadU16(c.S0 + 0x0052);
                c.V0 = c.V0 + c.V1;
                p.WriteU32(c.S0 + 0x0004, c.V0);
                destroy = (int)c.A0 < 0;
                if (destroy)
                {
                    c.A0 = c.S0;
                }
            }
        }
        // All destroy cases share one call, with A0 holding the entity in each.
        if (destroy)
        {
            c.RA = 0x80124B74;
            DestroyEntity_dra(c, m);
        }
        // Restores RA and S0 and pops the frame, mirroring the prologue.
        c.RA = p.ReadU32(c.SP + 0x0014);
        c.S0 = p.ReadU32(c.SP + 0x0010);
        c.SP = c.SP + 0x00000018;
    }
    /// <summary>
    /// Updates a thrown-knife entity: step 0 allocates and sets up two linked primitives, step 1
    /// moves the knife pixel by pixel with collision probes and redraws it, step 2 tumbles and
    /// fades it after a hit, and step 3 counts down before removal.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntitySubwpnKnife_dra(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        bool destroy = false;
        // A 0x60-byte frame saves RA, FP and S0 to S7; SP+0x10 doubles as the output buffer for
        // CheckCollision.
        c.SP = c.SP - 0x00000060;
        p.WriteU32(c.SP + 0x0040, c.S2);
        c.S2 = c.A0;
        p.WriteU32(c.SP + 0x005C, c.RA);
        p.WriteU32(c.SP + 0x0058, c.FP);
        p.WriteU32(c.SP + 0x0054, c.S7);
        p.WriteU32(c.SP + 0x0050, c.S6);
        p.WriteU32(c.SP + 0x004C, c.S5);
        p.WriteU32(c.SP + 0x0048, c.S4);
        p.WriteU32(c.SP + 0x0044, c.S3);
        p.WriteU32(c.SP + 0x003C, c.S1);
        p.WriteU32(c.SP + 0x0038, c.S0);
        // The step halfword at 0x2C selects the branch; V0 = 1 tests for step 1 first.
        c.V1 = p.ReadU16(c.S2 + 0x002C);
        c.V0 = 0x00000001;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            // In step 1 the halfword at 0x7C counts frames upward and later sets the trail length.
            c.V0 = p.ReadU16(c.S2 + 0x007C);
            c.A0 = p.ReadU32(c.S2 + 0x0008);
            c.V0 = c.V0 + 0x00000001;
            p.WriteU16(c.S2 + 0x007C, (ushort)c.V0);
            // S1 becomes +8 or -8 from the sign of the horizontal speed word at 0x08 and serves as
            // the probe and spawn offset.
            if ((int)c.A0 > 0)
            {
                c.S1 = 0x00000008;
            }
            if ((int)c.A0 < 0)
            {
                c.S1 = 0xFFFFFFF8;
            }
            c.V0 = p.ReadU8(c.S2 + 0x0048);
            c.S0 = 0x00000000;
            // V1 is still 1 here, so a byte of 1 at 0x48 sets the timer to 4 and the step to 3,
            // which destroys the entity four frames later.
            if (c.V0 == c.V1)
            {
                c.V0 = 0x00000004;
                p.WriteU16(c.S2 + 0x007C, (ushort)c.V0);
                c.V0 = 0x00000003;
                p.WriteU16(c.S2 + 0x002C, (ushort)c.V0);
                p.WriteU16(c.S2 + 0x003C, (ushort)0);
            }
            else
            {
                bool hit = false;
                // Shifting left then arithmetically right by 16 sign-extends S1's low half, giving
                // S3 = ±8.
                c.V0 = c.S1 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                // Each pass moves the integer position halfword at 0x02 by one toward the speed's
                // sign and probes at that position plus S3, for at most 8 passes.
                do
                {
                    // Polls emulated interrupts inside the loop so a long walk does not starve
                    // them.
                    Interrupts.Poll(c, m);
                    c.V0 = p.ReadU32(c.S2 + 0x0008);
                    if ((int)c.V0 > 0)
                    {
                        c.V0 = p.ReadU16(c.S2 + 0x0002);
                        c.V0 = c.V0 + 0x00000001;
                        p.WriteU16(c.S2 + 0x0002, (ushort)c.V0);
                        c.V0 = p.ReadU32(c.S2 + 0x0008);
                    }
                    // A2 points at the stack buffer that CheckCollision fills; A3 is zero for the
                    // call.
                    c.A2 = c.SP + 0x0010;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = p.ReadU16(c.S2 + 0x0002);
                        c.V0 = c.V0 - 0x00000001;
                        p.WriteU16(c.S2 + 0x0002, (ushort)c.V0);
                    }
                    c.A3 = 0x00000000;
                    c.A0 = (uint)(short)p.ReadU16(c.S2 + 0x0002);
                    c.A1 = (uint)(short)p.ReadU16(c.S2 + 0x0006);
                    c.A0 = c.A0 + c.S3;
                    c.RA = 0x80124DE4;
                    CheckCollision(c, m);
                    c.V1 = p.ReadU8(c.S2 + 0x0048);
                    c.V0 = 0x00000002;
                    // A3 is preloaded for the hit path, where OR-ing 0x8000 makes 0xFFFD8000.
                    c.A3 = 0xFFFD0000;
                    if (c.V1 == c.V0)
                    {
                        hit = true;
                        break;
                    }
                    // A hit is a byte of 2 at 0x48 or nonzero low two bits in the first buffer
                    // word; S0 counts passes only past the 0x48 test.
                    c.V0 = p.ReadU32(c.SP + 0x0010);
                    c.V0 = c.V0 & 0x00000003;
                    c.S0 = c.S0 + 0x00000001;
                    if (c.V0 != 0)
                    {
                        hit = true;
                        break;
                    }
                    c.V0 = (uint)((int)c.S0 < 8 ? 1 : 0);
                    // A1 = 12 remains when the loop finishes without a hit and becomes the
                    // half-width in the drawing path.
                    c.A1 = 0x0000000C;
                } while (c.V0 != 0);
                if (hit)
                {
                    // 0xFFFD8000 is -0x28000, stored as the vertical speed word at 0x0C.
                    c.A3 = c.A3 | 0x00008000;
                    c.A0 = c.S2;
                    c.A1 = 0x0000000A;
                    c.V1 = p.ReadU32(c.S2 + 0x0008);
                    c.V0 = 0x0000_0040;
                    p.WriteU16(c.S2 + 0x007C, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S2 + 0x0002);
                    c.A2 = 0x00000000;
                    p.WriteU32(c.S2 + 0x000C, c.A3);
                    p.WriteU16(c.S2 + 0x003C, (ushort)0);
                    // The new horizontal speed is -(speed >> 3) with an arithmetic shift; 0x60000
                    // becomes -0xC000.
                    c.V1 = (uint)((int)c.V1 >> 3);
                    c.V1 = 0 - c.V1;
                    // The X halfword is moved by S1 only for the factory call and then restored,
                    // which depends on S1 surviving the call.
                    c.V0 = c.S1 + c.V0;
                    p.WriteU32(c.S2 + 0x0008, c.V1);
                    p.WriteU16(c.S2 + 0x0002, (ushort)c.V0);
                    c.RA = 0x80124E48;
                    // Called with A0 = entity, A1 = 0xA, A2 = 0.
                    CreateEntFactoryFromEntity_dra(c, m);
                    c.V0 = p.ReadU16(c.S2 + 0x0002);
                    c.A0 = 0x0000_06A4;
                    c.V0 = c.V0 - c.S1;
                    p.WriteU16(c.S2 + 0x0002, (ushort)c.V0);
                    c.RA = 0x80124E5C;
                    PlaySfx(c, m);
                    // Step becomes 2, and the timer at 0x7C was set to 0x40 above, so the tumble
                    // lasts 64 frames.
                    c.V0 = p.ReadU16(c.S2 + 0x002C);
                    c.V0 = c.V0 + 0x00000001;
                    p.WriteU16(c.S2 + 0x002C, (ushort)c.V0);
                }
                else
                {
                    // Without a hit the knife is redrawn from the integer X in S4 and Y in S5.
                    c.S4 = p.ReadU16(c.S2 + 0x0002);
                    c.V0 = p.ReadU16(c.S2 + 0x0014);
                    c.S5 = p.ReadU16(c.S2 + 0x0006);
                    // Defaults are A1 = 12 and A2 = 8; a nonzero halfword at 0x14 swaps them to
                    // -12 and -8, mirroring the drawing.
                    c.A2 = 0x00000008;
                    if (c.V0 != 0)
                    {
                        c.A1 = 0xFFFFFFF4;
                        c.A2 = 0xFFFFFFF8;
                    }
                    // The primitive address is 0x80086FEC + 52 * index: index*3, *4 = 12, +index =
                    // 13, *4 = 52; index 3 gives 0x80087088.
                    c.V1 = p.ReadU32(c.S2 + 0x0064);
                    c.A0 = c.S4 - c.A1;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x00006FEC;
                    c.S1 = c.V0 + c.V1;
                    // The first primitive gets y = Y-4 at 0x0A and 0x16, Y+4 at 0x22 and 0x2E, x =
                    // X-A1 at 0x08 and 0x20 and X+A1 at 0x14 and 0x2C, a box 24 wide and 8 tall
                    // when A1 is 12.
                    c.V0 = c.S5 - 0x00000004;
                    p.WriteU16(c.S1 + 0x000A, (ushort)c.V0);
                    p.WriteU16(c.S1 + 0x0016, (ushort)c.V0);
                    c.V0 = c.S5 + 0x00000004;
                    p.WriteU16(c.S1 + 0x0022, (ushort)c.V0);
                    p.WriteU16(c.S1 + 0x002E, (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S1 + 0x0032);
                    c.V1 = c.S4 + c.A1;
                    p.WriteU16(c.S1 + 0x0014, (ushort)c.V1);
                    p.WriteU16(c.S1 + 0x002C, (ushort)c.V1);
                    c.V1 = 0x0000_01AB;
                    p.WriteU16(c.S1 + 0x0008, (ushort)c.A0);
                    p.WriteU16(c.S1 + 0x0020, (ushort)c.A0);
                    c.A0 = c.S5 - 0x00000001;
                    p.WriteU16(c.S1 + 0x000E, (ushort)c.V1);
                    // Clears bit 3 of the first primitive's halfword at 0x32.
                    c.V0 = c.V0 & 0x0000FFF7;
                    p.WriteU16(c.S1 + 0x0032, (ushort)c.V0);
                    // The word at offset 0 links to the second primitive, which is written next.
                    c.S1 = p.ReadU32(c.S1 + 0x0000);
                    c.V0 = c.S4 - c.A2;
                    p.WriteU16(c.S1 + 0x0008, (ushort)c.V0);
                    p.WriteU16(c.S1 + 0x000A, (ushort)c.A0);
                    // Halves the signed timer rounding toward zero by adding the sign bit before
                    // the shift, so -5 gives -2 and not -3.
                    c.V0 = p.ReadU16(c.S2 + 0x007C);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = (uint)((int)c.V1 >> 1);
                    // The signed product fills LO and HI as a MIPS mult does; only LO is used,
                    // giving x = X - A1*half, e.g. A1 = 12 and timer 6 give X - 36.
                    long product = (long)(int)c.A1 * (long)(int)c.V1;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.V0 = p.ReadU16(c.S1 + 0x0032);
                    p.WriteU16(c.S1 + 0x0016, (ushort)c.A0);
                    // Clears bit 3 of the second primitive's halfword at 0x32.
                    c.A0 = c.V0 & 0x0000FFF7;
                    p.WriteU16(c.S1 + 0x0032, (ushort)c.A0);
                    c.V0 = c.LO;
                    c.V0 = c.S4 - c.V0;
                    p.WriteU16(c.S1 + 0x0014, (ushort)c.V0);
                    c.V1 = p.ReadU16(c.S2 + 0x002C);
                    c.V0 = 0x00000001;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.A0 | 0x00000008;
                    }
                    else
                    {
                        c.V0 = c.A0 | 0x00000008;
                        p.WriteU16(c.S1 + 0x0032, (ushort)c.V0);
                    }
                }
            }
        }
        else
        {
            // Step is not 1 and is an unsigned halfword, so passing this test means step 0.
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                // AllocPrimitives gets A0 = 4 and A1 = 2; its result is stored at 0x64 before the
                // test, so a failed allocation of -1 stays recorded while the entity is destroyed.
                c.A0 = 0x00000004;
                if (c.V1 == 0)
                {
                    c.A1 = 0x00000002;
                    c.RA = 0x80124C04;
                    AllocPrimitives(c, m);
                    c.V1 = 0xFFFFFFFF;
                    p.WriteU32(c.S2 + 0x0064, c.V0);
                    if (c.V0 == c.V1)
                    {
                        destroy = true;
                    }
                    else
                    {
                        // Sets the word at 0x34 to 0x08800000.
                        c.V0 = 0x08800000;
                        p.WriteU32(c.S2 + 0x0034, c.V0);
                        c.V0 = 0x80080000;
                        // Copies the global halfword at 0x800833EC into 0x14, the value that later
                        // picks the mirrored offsets.
                        c.V0 = p.ReadU16(c.V0 + 0x000033EC);
                        c.A0 = c.S2;
                        p.WriteU16(c.S2 + 0x0014, (ushort)c.V0);
                        c.RA = 0x80124C2C;
                        // func_8011A290 receives the entity in A0.
                        func_8011A290(c, m);
                        c.V0 = 0x00000004;
                        c.A1 = 0x00000002;
                        c.S0 = 0x00000004;
                        p.WriteU8(c.S2 + 0x0046, (byte)c.V0);
                        p.WriteU8(c.S2 + 0x0047, (byte)c.A1);
                        p.WriteU16(c.S2 + 0x0010, (ushort)c.S0);
                        p.WriteU16(c.S2 + 0x0012, (ushort)0);
                        c.V0 = 0x80080000;
                        // When bit 0x20 of the global word at 0x80082F2C is clear, the Y halfword
                        // at 0x06 is reduced by 9.
                        c.V0 = p.ReadU32(c.V0 + 0x00002F2C);
                        c.V0 = c.V0 & 0x00000020;
                        // A0 = 0x80000 is not changed again before SetSpeedX_dra, so it is that
                        // call's argument.
                        c.A0 = 0x00080000;
                        if (c.V0 == 0)
                        {
                            c.V0 = p.ReadU16(c.S2 + 0x0006);
                            c.V0 = c.V0 - 0x0009;
                            p.WriteU16(c.S2 + 0x0006, (ushort)c.V0);
                        }
                        // Recomputes the same 52-byte primitive address from the index at 0x64.
                        c.V1 = p.ReadU32(c.S2 + 0x0064);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 0x00006FEC;
                        c.S1 = c.V0 + c.V1;
                        c.V0 = 0x0000_001C;
                        p.WriteU16(c.S1 + 0x001A, (ushort)c.V0);
                        c.V0 = 0x0000_01AB;
                        p.WriteU16(c.S1 + 0x000E, (ushort)c.V0);
                        c.V0 = 0x0000_0018;
                        p.WriteU8(c.S1 + 0x0018, (byte)c.V0);
                        p.WriteU8(c.S1 + 0x000C, (byte)c.V0);
                        p.WriteU8(c.S1 + 0x0025, (byte)c.V0);
                        p.WriteU8(c.S1 + 0x000D, (byte)c.V0);
                        c.V0 = 0x0000_0020;
                        p.WriteU8(c.S1 + 0x0030, (byte)c.V0);
                        p.WriteU8(c.S1 + 0x0024, (byte)c.V0);
                        p.WriteU8(c.S1 + 0x0031, (byte)0);
                        p.WriteU8(c.S1 + 0x0019, (byte)0);
                        c.V0 = 0x80080000;
                        // Both primitives store the global halfword at 0x800833FC plus 2 at offset
                        // 0x26; it is read again for the second one.
                        c.V0 = p.ReadU16(c.V0 + 0x000033FC);
                        c.V1 = 0x0000_000A;
                        p.WriteU16(c.S1 + 0x0032, (ushort)c.V1);
                        c.V0 = c.V0 + 0x00000002;
                        p.WriteU16(c.S1 + 0x0026, (ushort)c.V0);
                        // Follows the link at offset 0 to the second primitive.
                        c.S1 = p.ReadU32(c.S1 + 0x0000);
                        p.WriteU8(c.S1 + 0x0007, (byte)c.A1);
                        c.V1 = 0x80080000;
                        c.V1 = p.ReadU16(c.V1 + 0x000033FC);
                        c.V0 = 0x0000_003B;
                        p.WriteU16(c.S1 + 0x0032, (ushort)c.V0);
                        c.V0 = 0x0000_007F;
                        p.WriteU8(c.S1 + 0x0004, (byte)c.V0);
                        c.V0 = 0x0000_003F;
                        p.WriteU8(c.S1 + 0x0005, (byte)c.V0);
                        p.WriteU8(c.S1 + 0x0006, (byte)0);
                        c.V1 = c.V1 + 0x00000002;
                        p.WriteU16(c.S1 + 0x0026, (ushort)c.V1);
                        c.RA = 0x80124D24;
                        SetSpeedX_dra(c, m);
                        c.A0 = 0x0000_060C;
                        c.RA = 0x80124D2C;
                        PlaySfx(c, m);
                        c.At = 0x80080000;
                        // S0 was set to 4 before the calls and survives them, so 4 is stored at
                        // global 0x80082F14.
                        p.WriteU16(c.At + 0x00002F14, (ushort)c.S0);
                        // Step becomes 1, so movement starts on the next frame.
                        c.V0 = p.ReadU16(c.S2 + 0x002C);
                        c.V0 = c.V0 + 0x00000001;
                        p.WriteU16(c.S2 + 0x002C, (ushort)c.V0);
                    }
                }
            }
            else
            {
                // Step 2 runs the 64-frame tumble after a hit.
                c.V0 = 0x00000002;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x00000003;
                    c.V1 = p.ReadU32(c.S2 + 0x0064);
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 + 0x00006FEC;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    // The timer is decremented and sign-extended; reaching 0 destroys the knife.
                    c.V1 = p.ReadU16(c.S2 + 0x007C);
                    c.V1 = c.V1 - 0x0001;
                    p.WriteU16(c.S2 + 0x007C, (ushort)c.V1);
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.S1 = c.V0 + c.A0;
                    if (c.V1 == 0)
                    {
                        destroy = true;
                    }
                    else
                    {
                        c.V0 = 0x00000020;
                        // At timer 32 all twelve color bytes become 0x60 and 0x35 is OR-ed into
                        // the halfword at 0x32.
                        if (c.V1 != c.V0)
                        {
                            c.V0 = 0x0000_0060;
                        }
                        else
                        {
                            c.V0 = 0x0000_0060;
                            c.V1 = p.ReadU16(c.S1 + 0x0032);
                            p.WriteU8(c.S1 + 0x002A, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x0029, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x0028, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x001E, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x001D, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x001C, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x0012, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x0011, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x0010, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x0006, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x0005, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x0004, (byte)c.V0);
                            c.V1 = c.V1 | 0x00000035;
                            p.WriteU16(c.S1 + 0x0032, (ushort)c.V1);
                        }
                        // Position words gain their speeds; S4 and S5 take the integer halves
                        // right after each add.
                        c.V0 = p.ReadU32(c.S2 + 0x0000);
                        c.V1 = p.ReadU32(c.S2 + 0x0008);
                        c.V0 = c.V0 + c.V1;
                        p.WriteU32(c.S2 + 0x0000, c.V0);
                        c.V0 = p.ReadU32(c.S2 + 0x0004);
                        c.V1 = p.ReadU32(c.S2 + 0x000C);
                        c.S4 = p.ReadU16(c.S2 + 0x0002);
                        c.V0 = c.V0 + c.V1;
                        p.WriteU32(c.S2 + 0x0004, c.V0);
                        c.S5 = p.ReadU16(c.S2 + 0x0006);
                        c.V0 = p.ReadU32(c.S2 + 0x000C);
                        c.V1 = p.ReadU16(c.S2 + 0x0014);
                        // Vertical speed grows by 0x2000 per frame, so -0x28000 reaches 0 after 20
                        // frames.
                        c.V0 = c.V0 + 0x00002000;
                        p.WriteU32(c.S2 + 0x000C, c.V0);
                        // The angle at 0x1E changes by -0x80 when 0x14 is zero and +0x80
                        // otherwise; the four base offsets 0xD2, 0x72E, 0x8D2 and -0xD2 form two
                        // pairs 0x800 apart.
                        if (c.V1 == 0)
                        {
                            c.S0 = 0x0000_072E;
                            c.A1 = 0x0000_00D2;
                            c.V1 = 0x0000_08D2;
                            c.V0 = p.ReadU16(c.S2 + 0x001E);
                            c.A0 = 0xFFFFFF2E;
                            c.V0 = c.V0 - 0x00000080;
                        }
                        else
                        {
                            c.A1 = 0x0000_072E;
                            c.S0 = 0x0000_00D2;
                            c.A0 = 0x0000_08D2;
                            c.V0 = p.ReadU16(c.S2 + 0x001E);
                            c.V1 = 0xFFFFFF2E;
                            c.V0 = c.V0 + 0x00000080;
                        }
                        p.WriteU16(c.S2 + 0x001E, (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S2 + 0x001E);
                        c.S0 = c.S0 + c.V0;
                        c.S6 = c.A1 + c.V0;
                        c.S7 = c.V1 + c.V0;
                        c.FP = c.A0 + c.V0;
                        // Each corner angle is sign-extended to 16 bits before it is passed on.
                        c.S0 = c.S0 << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.V1 = p.ReadU32(c.S2 + 0x0064);
                        c.A0 = c.S0;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 0x00006FEC;
                        c.S1 = c.V0 + c.V1;
                        c.RA = 0x801250B4;
                        // rcos takes the angle in A0 and returns in V0.
                        SoTN_main.rcos(c, m);
                        // The result is multiplied by 3232 (3, 25, 100, 101, then *32) and shifted
                        // right 20; 4096 gives 13,238,272 >> 20 = 12.
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 3;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 5;
                        c.S3 = (uint)((int)c.V1 >> 20);
                        // A0 is reloaded from S0 because the call may change argument registers
                        // while S0 keeps the angle.
                        c.A0 = c.S0;
                        c.RA = 0x801250DC;
                        SoTN_main.rsin(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 3;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 5;
                        // The sine product is negated before the arithmetic shift, and the vertex
                        // y is S5 minus that value.
                        c.V1 = 0 - c.V1;
                        c.V1 = (uint)((int)c.V1 >> 20);
                        // The next corner angle moves into S0 before this corner's pair is
                        // written.
                        c.S0 = c.S6 << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.V0 = c.S4 + c.S3;
                        // The corners go to x/y pairs at 0x08/0x0A, 0x14/0x16, 0x20/0x22 and
                        // 0x2C/0x2E.
                        p.WriteU16(c.S1 + 0x0008, (ushort)c.V0);
                        c.V0 = c.S5 - c.V1;
                        p.WriteU16(c.S1 + 0x000A, (ushort)c.V0);
                        c.RA = 0x80125120;
                        SoTN_main.rcos(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 3;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 5;
                        c.S3 = (uint)((int)c.V1 >> 20);
                        c.A0 = c.S0;
                        c.RA = 0x80125148;
                        SoTN_main.rsin(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 3;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 5;
                        c.V1 = 0 - c.V1;
                        c.V1 = (uint)((int)c.V1 >> 20);
                        c.S0 = c.S7 << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.V0 = c.S4 + c.S3;
                        p.WriteU16(c.S1 + 0x0014, (ushort)c.V0);
                        c.V0 = c.S5 - c.V1;
                        p.WriteU16(c.S1 + 0x0016, (ushort)c.V0);
                        c.RA = 0x8012518C;
                        SoTN_main.rcos(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 3;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 5;
                        c.S3 = (uint)((int)c.V1 >> 20);
                        c.A0 = c.S0;
                        c.RA = 0x801251B4;
                        SoTN_main.rsin(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 3;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 5;
                        c.V1 = 0 - c.V1;
                        c.V1 = (uint)((int)c.V1 >> 20);
                        c.S0 = c.FP << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.V0 = c.S4 + c.S3;
                        p.WriteU16(c.S1 + 0x0020, (ushort)c.V0);
                        c.V0 = c.S5 - c.V1;
                        p.WriteU16(c.S1 + 0x0022, (ushort)c.V0);
                        c.RA = 0x801251F8;
                        SoTN_main.rcos(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 3;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 5;
                        c.S3 = (uint)((int)c.V1 >> 20);
                        c.A0 = c.S0;
                        c.RA = 0x80125220;
                        SoTN_main.rsin(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 3;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 5;
                        c.V1 = 0 - c.V1;
                        c.V1 = (uint)((int)c.V1 >> 20);
                        c.V0 = c.S4 + c.S3;
                        p.WriteU16(c.S1 + 0x002C, (ushort)c.V0);
                        c.V0 = c.S5 - c.V1;
                        p.WriteU16(c.S1 + 0x002E, (ushort)c.V0);
                        c.V0 = 0x0000_01AB;
                        p.WriteU16(c.S1 + 0x000E, (ushort)c.V0);
                        // Fading applies while the signed timer is 32 or less.
                        c.V0 = (uint)(short)p.ReadU16(c.S2 + 0x007C);
                        c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
                        if (c.V0 != 0)
                        {
                            // Adding 0xFE in a byte subtracts 2; the first color byte is copied to
                            // all twelve, so 0x60 at timer 32 falls to 0x20 by timer 1.
                            c.V0 = p.ReadU8(c.S1 + 0x0004);
                            c.V0 = c.V0 + 0x000000FE;
                            p.WriteU8(c.S1 + 0x0004, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x002A, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x0029, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x0028, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x001E, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x001D, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x001C, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x0012, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x0011, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x0010, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x0006, (byte)c.V0);
                            p.WriteU8(c.S1 + 0x0005, (byte)c.V0);
                        }
                        // The first primitive gets bit 3 of 0x32 cleared and the linked one gets
                        // it set.
                        c.V0 = p.ReadU16(c.S1 + 0x0032);
                        c.V0 = c.V0 & 0x0000FFF7;
                        p.WriteU16(c.S1 + 0x0032, (ushort)c.V0);
                        c.S1 = p.ReadU32(c.S1 + 0x0000);
                        c.V0 = p.ReadU16(c.S1 + 0x0032);
                        c.V0 = c.V0 | 0x00000008;
                        p.WriteU16(c.S1 + 0x0032, (ushort)c.V0);
                    }
                }
                else
                {
                    // Step 3 only counts down; shifting left 16 tests just the low halfword for
                    // zero, so a timer of 4 lasts four frames.
                    c.V0 = 0x00000003;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = p.ReadU16(c.S2 + 0x007C);
                        c.V0 = c.V0 - 0x0001;
                        p.WriteU16(c.S2 + 0x007C, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        destroy = c.V0 == 0;
                    }
                }
            }
        }
        // Every destroy case passes the entity in A0.
        if (destroy)
        {
            c.A0 = c.S2;
            c.RA = 0x801252FC;
            DestroyEntity_dra(c, m);
        }
        // Restores all saved registers and pops the 0x60-byte frame, mirroring the prologue.
        c.RA = p.ReadU32(c.SP + 0x005C);
        c.FP = p.ReadU32(c.SP + 0x0058);
        c.S7 = p.ReadU32(c.SP + 0x0054);
        c.S6 = p.ReadU32(c.SP + 0x0050);
        c.S5 = p.ReadU32(c.SP + 0x004C);
        c.S4 = p.ReadU32(c.SP + 0x0048);
        c.S3 = p.ReadU32(c.SP + 0x0044);
        c.S2 = p.ReadU32(c.SP + 0x0040);
        c.S1 = p.ReadU32(c.SP + 0x003C);
        c.S0 = p.ReadU32(c.SP + 0x0038);
        c.SP = c.SP + 0x00000060;
    }
}
