namespace CydaZo;

/// <summary>
/// Unicode code points, written as ints, for Greek letters used in labels.
/// </summary>
public class Greek
{
    /* Existing Greek Chars */
    public const int Alpha = 945; //     α
    public const int Beta = 946; //      β
    public const int Gamma = 947; //     γ
    public const int Delta = 948; //     δ
    public const int Epsilon = 949; //   ε
    public const int Zeta = 950; //      ζ
    public const int Eta = 951; //       η
    public const int Theta = 952; //     θ
    public const int Iota = 953; //      ι
    public const int Kappa = 954; //     κ
    public const int Lambda = 955; //    λ
    public const int Mu = 956; //        μ
    public const int Nu = 957; //        ν
    public const int Xi = 958; //        ξ
    public const int Omicron = 959; //   ο
    public const int Pi = 960; //        π
    public const int Rho = 961; //       ρ
    public const int Sigma = 963; //     σ
    public const int Tau = 964; //       τ
    public const int Upsilon = 965; //   υ
    /// <summary>
    /// Phi and CPhi share the capital code point; the lowercase letter is phi.
    /// </summary>
    public const int Phi = 934; //       Φ
    public const int phi = 966; //       φ
    public const int CPhi = 934; //      Φ
    public const int Chi = 967; //       χ
    public const int Psi = 968; //       ψ
    public const int CPsi = 936; //      Ψ
    public const int Omega = 969; //     ω
}
